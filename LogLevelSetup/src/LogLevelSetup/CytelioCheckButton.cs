/*
 * Provides a flat image button with two independent flags: Checked, which each click on the button
 * or on its linked label toggles, and Selected, which outside code sets. Background images come
 * from the Image properties when they are set, or else from embedded PNG resources named by
 * ImageName plus a suffix (-normal, -hover, -press, -selected). The hover, press and leave
 * handlers swap images only while Selected is false, so a selected button keeps its selected look.
 * An optional linked label turns bold on hover or focus and forwards its clicks here. An optional
 * linked panel is tinted from AppColors whenever Selected is assigned.
 */
namespace LogLevelSetup
{
    using DraroTix;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class CytelioCheckButton : Button
    {
        /// <summary>
        /// Backing field for Checked; OnMouseUp reads it directly to decide whether a checked image
        /// must be kept.
        /// </summary>
        protected bool mChecked;
        private Label mLabel;
        /// <summary>
        /// Backing field for Selected; while it is true, the hover, press and leave handlers leave
        /// BackgroundImage untouched.
        /// </summary>
        private bool mSelected;

        public CytelioCheckButton()
        {
            this.FlatAppearance.BorderSize = 0;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.FlatStyle = FlatStyle.Flat;
            this.LinkedLabel = null;
            if (this.ImageNormal != null)
            {
                this.BackgroundImage = this.ImageNormal;
            }
            else if (this.ImageName != null)
            {
                this.SetImage(this.ImageName + "-normal");
            }
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }

        /// <summary>
        /// Assigning Checked swaps to SelectedImage or NotSelectedImage only when that image is
        /// set, without consulting ImageName resources; otherwise the current background stays. It
        /// ignores Selected, so unchecking a selected button can replace its selected image.
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.mChecked;
            }
            set
            {
                this.mChecked = value;
                if (this.mChecked)
                {
                    if (this.SelectedImage != null)
                        this.BackgroundImage = this.SelectedImage;
                }
                else if (this.NotSelectedImage != null)
                {
                    this.BackgroundImage = this.NotSelectedImage;
                }
            }
        }

        public Label LinkedLabel
        {
            get
            {
                return this.mLabel;
            }
            set
            {
                // Handlers are removed from the old label before the field changes, so reassigning
                // the property leaves no earlier label still toggling this button; removing with a
                // fresh delegate works because delegate equality compares target and method.
                if (this.mLabel != null)
                {
                    this.mLabel.Click -= new EventHandler(this.MLabel_Click);
                    this.mLabel.MouseHover -= new EventHandler(this.MLabel_MouseHover);
                    this.mLabel.MouseLeave -= new EventHandler(this.MLabel_MouseLeave);
                }
                this.mLabel = value;
                if (this.mLabel != null)
                {
                    this.mLabel.Click += new EventHandler(this.MLabel_Click);
                    this.mLabel.MouseHover += new EventHandler(this.MLabel_MouseHover);
                    this.mLabel.MouseLeave += new EventHandler(this.MLabel_MouseLeave);
                }
            }
        }

        
        /// <summary>
        /// Read only by the Selected setter, which repaints this panel's BackColor.
        /// </summary>
        public Panel LinkedPanel { get; set; }

        void MLabel_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.LinkedLabel != null)
            {
                // Clearing only the bold bit with & ~Bold keeps any italic or underline the label
                // already has.
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style & ~FontStyle.Bold);
            }
        }

        void MLabel_MouseHover(object sender, System.EventArgs e)
        {
            if (this.LinkedLabel != null)
            {
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style | FontStyle.Bold);
            }
        }

        /// <summary>
        /// A label click toggles Checked just as a button click does, then raises this button's
        /// Click through base.OnClick so subscribers get one event from either source; calling
        /// this.OnClick instead would toggle a second time and undo the change.
        /// </summary>
        void MLabel_Click(object sender, System.EventArgs e)
        {
            this.Checked = !this.Checked;
            base.OnClick(e);
        }

        public Image SelectedImage { get; set; }

        public Image NotSelectedImage { get; set; }

        public Image ImageHover { get; set; }

        public Image ImagePressed { get; set; }

        public Image ImageNormal { get; set; }

        public string ImageName { get; set; }

        #region Events

        /// <summary>
        /// Keyboard focus gets the same bold label and hover image as the pointer, falling back to
        /// the "-hover" resource when ImageHover is null.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (this.LinkedLabel != null)
            {
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style | FontStyle.Bold);
            }
            if (this.mSelected == false)
            {
                if (this.ImageHover != null)
                {
                    this.BackgroundImage = this.ImageHover;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-hover");
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (this.LinkedLabel != null)
            {
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style & ~FontStyle.Bold);
            }
            if (this.mSelected == false)
            {
                if (this.ImageNormal != null)
                {
                    this.BackgroundImage = this.ImageNormal;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-normal");
                }
            }
        }

        /// <summary>
        /// The toggle runs before base.OnClick, so Click handlers already see the new Checked
        /// value.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            this.Checked = !this.Checked;
            base.OnClick(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (this.LinkedLabel != null)
            {
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style | FontStyle.Bold);
            }
            if (this.mSelected == false)
            {
                if (this.ImageHover != null)
                {
                    this.BackgroundImage = this.ImageHover;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-hover");
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.LinkedLabel != null)
            {
                this.LinkedLabel.Font = new Font(this.LinkedLabel.Font, this.LinkedLabel.Font.Style & ~FontStyle.Bold);
            }
            if (this.mSelected == false)
            {
                if (this.ImageNormal != null)
                {
                    this.BackgroundImage = this.ImageNormal;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-normal");
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (this.mSelected == false)
            {
                if (this.ImagePressed != null)
                {
                    this.BackgroundImage = this.ImagePressed;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-press");
                }
            }
        }

        /// <summary>
        /// After release the pointer is still over the button, so the hover image is restored, not
        /// the normal one, unless the button is checked and shows its SelectedImage.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // For example, with Selected false, Checked true and no SelectedImage, the test passes
            // and the hover image replaces whatever was showing; with a SelectedImage set, the
            // checked image stays.
            if (this.mSelected == false && !(this.mChecked && this.SelectedImage != null))
            {
                if (this.ImageHover != null)
                {
                    this.BackgroundImage = this.ImageHover;
                }
                else if (this.ImageName != null)
                {
                    this.SetImage(this.ImageName + "-hover");
                }
            }
        }

        /// <summary>
        /// Picks the resting image once the control is created, using ImageNormal first and the
        /// "-normal" resource second.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (this.ImageNormal != null)
            {
                this.BackgroundImage = this.ImageNormal;
            }
            else if (this.ImageName != null)
            {
                this.SetImage(this.ImageName + "-normal");
            }
        }

        /// <summary>
        /// Repeats the resting-image choice on demand, ignoring Selected and Checked, so calling it
        /// on a selected button shows the normal image while Selected stays true.
        /// </summary>
        public void SelectNormalImage()
        {
            if (this.ImageNormal != null)
            {
                this.BackgroundImage = this.ImageNormal;
            }
            else if (this.ImageName != null)
            {
                this.SetImage(this.ImageName + "-normal");
            }
        }

        private void SetImage(string imageName)
        {
            // The resource name is fixed as "DraroTix.Resources.<name>.png"; for ImageName "save"
            // the hover image is "DraroTix.Resources.save-hover.png".
            Stream imageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DraroTix.Resources." + imageName + ".png");
            // GetManifestResourceStream returns null for an unknown name, so a missing "-press" or
            // "-selected" PNG leaves the current image in place instead of throwing. GDI+ reads
            // from a stream-backed Bitmap's source for the bitmap's whole life, so the stream has
            // to stay open while the image is in use.
            if (imageStream != null)
            {
                this.BackgroundImage = new Bitmap(imageStream);
                this.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
        #endregion

        /// <summary>
        /// Setting Selected picks the "-selected" or "-normal" image without regard to Checked, and
        /// paints LinkedPanel with SideBarSelected or SideBarNormal; assigning false restores the
        /// normal look even if the button was never selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.mSelected;
            }
            set
            {
                this.mSelected = value;
                if (this.mSelected)
                {
                    if (this.SelectedImage != null)
                    {
                        this.BackgroundImage = this.SelectedImage;
                    }
                    else if (this.ImageName != null)
                    {
                        this.SetImage(this.ImageName + "-selected");
                    }
                    if (LinkedPanel != null) this.LinkedPanel.BackColor = AppColors.SideBarSelected;
                }
                else
                {
                    if (this.ImageNormal != null)
                    {
                        this.BackgroundImage = this.ImageNormal;
                    }
                    else if (this.ImageName != null)
                    {
                        this.SetImage(this.ImageName + "-normal");
                    }
                    if (LinkedPanel != null) this.LinkedPanel.BackColor = AppColors.SideBarNormal;
                }
            }
        }
    }
}
