/*
 * Extends GeneralPurposeBanner with a ToggleSwitch placed to the right of the text, plus an icon
 * that can swap between a main, an expired and a disabled image. The constructor builds the switch
 * hidden and subscribes to its ToggleChanged event, which is re-raised as ToggleButtonStateChanged
 * carrying only the new state. SetData2 stores the three bitmaps that the UseExpiredIcon and
 * UseDisabledIcon setters later choose from. Until it is called, those fields are null, so setting
 * a flag first leaves the icon empty.
 */
using System.ComponentModel;
using DraroTix.Controls.Buttons;
using System.Drawing;
using System.Windows.Forms;
using static DraroTix.Properties.Resources;

namespace DraroTix.Controls
{
    public class ToggleBanner : GeneralPurposeBanner
    {
        public delegate void ToggleButtonStateChangedDelegate(bool state);

        // New toggle button
        private ToggleSwitch _toggleSwitch;

        // Button images
        private Bitmap _mainIconImage;
        private Bitmap _expiredIconImage;
        private Bitmap _disabledIconImage;

        /// <summary>
        /// When both flags are true, the disabled image wins over the expired one, because
        /// setIconImage tests this flag first.
        /// </summary>
        private bool _useDisabledIcon = false;
        private bool _useExpiredIcon = false;

        public event ToggleButtonStateChangedDelegate ToggleButtonStateChanged;

        /// <summary>
        /// Banner with toggle switch for turning an item or protocol on or off.
        /// </summary>
        public ToggleBanner()
        {
            // The switch's starting Image is read from the resources of the User type under the
            // key "toggleSwitch1.Image". Its on, off, hover and disabled images come from the
            // light_toggle resources.
            var resources = new ComponentResourceManager(typeof(User));
            // Toggle switch
            this._toggleSwitch = new ToggleSwitch();

            this._toggleSwitch.BackgroundImageLayout = ImageLayout.Stretch;
            this._toggleSwitch.Checked = true;
            this._toggleSwitch.FlatAppearance.BorderSize = 0;
            this._toggleSwitch.FlatStyle = FlatStyle.Flat;
            this._toggleSwitch.Image = ((Image)(resources.GetObject("toggleSwitch1.Image")));
            this._toggleSwitch.ImageOffHover = DraroTix.Properties.Resources.light_toggle_off_hover;
            this._toggleSwitch.ImageOffRest = DraroTix.Properties.Resources.light_toggle_off_rest;
            this._toggleSwitch.ImageOnHover = DraroTix.Properties.Resources.light_toggle_on_hover;
            this._toggleSwitch.ImageOnRest = DraroTix.Properties.Resources.light_toggle_on_rest;
            this._toggleSwitch.ImageDisabled = DraroTix.Properties.Resources.light_toggle_on_disabled; 
            this._toggleSwitch.Location = new System.Drawing.Point(300, 8);
            this._toggleSwitch.Margin = new Padding(4);
            this._toggleSwitch.Name = "toggleSwitch";
            this._toggleSwitch.Size = new System.Drawing.Size(33, 20);
            this._toggleSwitch.TabIndex = 2;
            this._toggleSwitch.ToggleSwitchBackColor = CytelioColors.UserInfoBackColor;
            this._toggleSwitch.Enabled = true;
            // The switch starts hidden; callers show it through ToggleButtonVisible.
            this._toggleSwitch.Visible = false;
            this._toggleSwitch.ToggleChanged += OnButtonToggleChanged;

            this.SuspendLayout();

            // Narrows the label to 250 pixels so its text stops before the switch, which starts at
            // x = 300.
            this.label1.Size = new System.Drawing.Size(250, 25);

            // 
            // ToggleBanner
            // 
            this.Controls.Add(this._toggleSwitch);
            this.Name = "ToggleBanner";
            this.ResumeLayout(false);
            this.PerformLayout();

            // Refreshes the switch's displayed image once its images and Checked state are set.
            _toggleSwitch.ImageUpdate();
        }

        /// <summary>
        /// Stores all three icons, then passes only the text and main icon to the base SetData. It
        /// does not call setIconImage, so a flag that was already set is not applied to the new
        /// icons until a flag is set again.
        /// </summary>
        public void SetData2(string text, Bitmap newIcon, Bitmap expiredIcon, Bitmap disabledIcon)
        {
            this._mainIconImage = newIcon;
            this._expiredIconImage = expiredIcon;
            this._disabledIconImage = disabledIcon;

            this.SetData(text, newIcon);
        }

        public bool ToggleButtonVisible
        {
            get
            {
                return _toggleSwitch.Visible;
            }
            set
            {
                _toggleSwitch.Visible = value;
            }
        }
        public bool ToggleButtonChecked
        {
            get
            {
                return _toggleSwitch.Checked;
            }
            set
            {
                _toggleSwitch.Checked = value;
            }
        }

        public bool ToggleButtonEnabled
        {
            get
            {
                return _toggleSwitch.Enabled;
            }
            set
            {
                _toggleSwitch.Enabled = value;
                // Refreshes the switch's image after the Enabled change, the same way the
                // constructor does after setup.
                _toggleSwitch.ImageUpdate();
            }
        }

        public bool UseExpiredIcon
        {
            get
            {
                return this._useExpiredIcon;
            }
            set
            {
                this._useExpiredIcon = value;
                // Every assignment re-evaluates the icon, even when the value is unchanged.
                this.setIconImage();
            }
        }

        public bool UseDisabledIcon
        {
            get
            {
                return this._useDisabledIcon;
            }
            set
            {
                this._useDisabledIcon = value;
                this.setIconImage();
            }
        }

        /// <summary>
        /// Picks the image by priority: disabled, then expired, otherwise the main icon. It then
        /// invalidates the icon control so the new image is repainted.
        /// </summary>
        private void setIconImage()
        {
            if (this._useDisabledIcon)
            {
                this.icon.Image = this._disabledIconImage;
            }
            else if (this._useExpiredIcon)
            {
                this.icon.Image = this._expiredIconImage;
            }
            else
            {
                this.icon.Image = this._mainIconImage;
            }
            this.icon.Invalidate();
        }

        /// <summary>
        /// Near banner toggle switch was toggled. Log and handle the change.
        /// </summary>
        private void OnButtonToggleChanged(object sender, bool checkState)
        {
            // With no subscribers, nothing is raised; the sender is dropped, and only the new
            // checked state is forwarded.
            ToggleButtonStateChanged?.Invoke(checkState);
        }
    }
}
