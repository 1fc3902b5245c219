using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    /// <summary>
    /// Flat progress bar: a bordered strip whose inner bar grows with Value from Minimum to
    /// Maximum.
    /// </summary>
    public class CytelioProgressBar : UserControl
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private Color _borderColor;
        private Label bar;

        public CytelioProgressBar()
        {
            bar = new Label { Location = new Point(1, 1), Size = new Size(0, 0) };
            Controls.Add(bar);
        }

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color BarColor
        {
            get { return bar.BackColor; }
            set { bar.BackColor = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; UpdateBar(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; UpdateBar(); }
        }

        public int Step { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = value; UpdateBar(); }
        }

        /// <summary>
        /// The bar fills the inside of the one-pixel border in proportion to Value; for example,
        /// Value 7 of 0..14 on a 403-pixel-wide control gives a 200-pixel bar.
        /// </summary>
        private void UpdateBar()
        {
            int range = _maximum - _minimum;
            int width = range > 0 ? (ClientSize.Width - 2) * (_value - _minimum) / range : 0;
            bar.Size = new Size(width, ClientSize.Height - 2);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
        }
    }
}
