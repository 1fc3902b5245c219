/*
 * A flat button drawn as an on/off switch: OnPaint fills the display rectangle with
 * ToggleSwitchBackColor and stretches the current Image over it. ImageUpdate picks among five
 * caller-supplied images from Enabled, Checked and a hover flag that both mouse hover and keyboard
 * focus set. A click flips Checked, runs the base click, then raises ToggleChanged with the new
 * state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls.Buttons
{
    public class ToggleSwitch : Button
    {
        #region Fields

        private Size _size = new Size(33, 20);
        private bool _checked;
        private bool _hover;
        #endregion
        #region Properties
        public Color ToggleSwitchBackColor { get; set; } = Color.White;

        public string Text { get; set; } = string.Empty;

        #endregion
        #region Ctor
        public ToggleSwitch()
        {
            this.RegisterAsserts();
            FlatAppearance.BorderSize = 0;
            BackgroundImageLayout = ImageLayout.Stretch;
            FlatStyle = FlatStyle.Flat;
            // Only this first image comes from resources; the Image* properties start null, so
            // until they are assigned the first ImageUpdate leaves Image null and OnPaint draws
            // only the background.
            Image = Properties.Resources.toggel_off_rest;
        }

        #endregion
        #region Properties 2

        public Image ImageOffRest { get; set; }
        public Image ImageOffHover { get; set; }
        public Image ImageOnRest { get; set; }
        public Image ImageOnHover { get; set; }
        public Image ImageDisabled { get; set; }
        #endregion
        public delegate void ToggleChangedDelegate(object sender, bool stateChecked);
        public event ToggleChangedDelegate ToggleChanged;

        #region Events
        public new Size Size
        {
            get { return _size; }
            set { base.Size = _size; }
        }
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                ImageUpdate();
            }
        }
        public void ImageUpdate()
        {
            // Disabled outranks checked and hover: Checked true with the pointer over it shows
            // ImageOnHover, but the same state with Enabled false shows ImageDisabled. Enabled is
            // read only here, so after changing it call ImageUpdate or set Checked to refresh the
            // picture.
            if (Enabled)
            {
                if (_checked)
                    Image = _hover ? ImageOnHover : ImageOnRest;
                else
                    Image = _hover ? ImageOffHover : ImageOffRest;
            }
            else
                Image = ImageDisabled;

            Invalidate();
        }
        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
            // ToggleChanged is raised after the base Click handlers, so Click subscribers run
            // first.
            ToggleChanged?.Invoke(this, Checked);
        }

        protected override void OnEnter(EventArgs e)
        {
            _hover = true;
            ImageUpdate();
            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            _hover = false;
            ImageUpdate();
            base.OnLeave(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            _hover = true;
            ImageUpdate();
            base.OnMouseHover(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            ImageUpdate();
            base.OnMouseLeave(e);
        }
        protected override bool ShowFocusCues { get { return false; } }
        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.FillRectangle(new SolidBrush(ToggleSwitchBackColor), DisplayRectangle);
            if (Image != null)
                pe.Graphics.DrawImage(Image, DisplayRectangle, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
        }

        #endregion
    }
}
