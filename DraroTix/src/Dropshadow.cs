using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix
{
    /// <summary>
    /// Shadow behind a borderless form: a frameless window in ShadowColor, larger than its owner
    /// by ShadowBlur + ShadowSpread on every side, that follows the owner's position, size and
    /// visibility and closes with it.
    /// </summary>
    public class Dropshadow : Form
    {
        private readonly Form _owner;

        public int ShadowBlur { get; set; }
        public int ShadowSpread { get; set; }
        public Color ShadowColor { get; set; }

        public Dropshadow(Form owner)
        {
            _owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0.3;
            _owner.LocationChanged += (sender, e) => RefreshShadow(false);
            _owner.SizeChanged += (sender, e) => RefreshShadow(false);
            _owner.VisibleChanged += (sender, e) => RefreshShadow(false);
            _owner.FormClosed += (sender, e) => Close();
            // A shadow shown while its owner loads stays behind the owner once the owner is on screen,
            // even where the owner's Load ran the window's messages (a hello that waited).
            _owner.Shown += (sender, e) => _owner.BringToFront();
        }

        protected override bool ShowWithoutActivation => true;

        /// <summary>
        /// Places the shadow around the owner and shows it only while the owner is shown and not
        /// minimized. redraw also applies ShadowColor, which callers set after construction.
        /// </summary>
        public void RefreshShadow(bool redraw)
        {
            if (redraw)
                BackColor = ShadowColor;

            int margin = ShadowBlur + ShadowSpread;
            Bounds = Rectangle.Inflate(_owner.Bounds, margin, margin);
            bool show = _owner.Visible && _owner.WindowState != FormWindowState.Minimized;
            if (show && !Visible)
            {
                Show();
                // The shadow is shown last, so the owner is brought back in front of it.
                _owner.BeginInvoke(new Action(_owner.BringToFront));
            }
            else if (!show && Visible)
            {
                Hide();
            }
        }
    }
}
