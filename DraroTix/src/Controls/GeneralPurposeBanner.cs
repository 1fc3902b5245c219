using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    /// <summary>
    /// One-line banner: an icon and a text. ToggleBanner builds on it and uses label1 and icon.
    /// </summary>
    public class GeneralPurposeBanner : UserControl
    {
        private bool _forceHideBanner;

        public GeneralPurposeBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
        }

        /// <summary>
        /// Takes effect on the next SetData or SetText call.
        /// </summary>
        public void SetBannerVisibilityOverride(bool forceHide)
        {
            _forceHideBanner = forceHide;
        }

        public void SetData(string text, Bitmap newIcon)
        {
            icon.Image = newIcon;
            SetText(text);
        }

        /// <summary>
        /// Hidden while the text is empty; otherwise the force-hide flag decides.
        /// </summary>
        public void SetText(string text)
        {
            label1.Text = text;
            Visible = !string.IsNullOrEmpty(text) && !_forceHideBanner;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, CytelioColors.GreenBannerBorderColor, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.icon = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();

            // icon
            this.icon.Location = new Point(13, 6);
            this.icon.Name = "icon";
            this.icon.Size = new Size(24, 24);
            this.icon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.icon.TabStop = false;

            // label1
            this.label1.AutoEllipsis = true;
            this.label1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = CytelioColors.UserInfoTextColor;
            this.label1.Location = new Point(43, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(295, 25);
            this.label1.TextAlign = ContentAlignment.MiddleLeft;

            // GeneralPurposeBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = CytelioColors.UserInfoBackColor;
            this.Controls.Add(this.icon);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Name = "GeneralPurposeBanner";
            this.Size = new Size(348, 36);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
        }

        protected Label label1;
        protected PictureBox icon;
    }
}
