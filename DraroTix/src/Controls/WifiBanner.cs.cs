using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    public partial class WifiBanner : UserControl
    {
        public WifiBanner()
        {
            // Set before InitializeComponent so font-based autoscaling measures against this
            // pixel-sized font.
            this.Font = new Font("Microsoft Sans Serif", 10.0F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
        }

        // The same banner carries other warnings (the captive portal's) with their own texts.
        public void SetMessage(string title, string detail)
        {
            infoLabel.Text = title;
            infoDetail.Text = detail;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw rectangle border in the banner border color
            // Drawn after base painting so the one-pixel border stays on top of the background.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, CytelioColors.SessionExpiresBannerBorderColor, ButtonBorderStyle.Solid);
        }
    }
}
