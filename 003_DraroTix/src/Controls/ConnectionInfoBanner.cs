using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    /// <summary>
    /// Warning banner with a title and a detail line, laid out like WifiBanner; the caller sets
    /// both texts.
    /// </summary>
    public class ConnectionInfoBanner : UserControl
    {
        public ConnectionInfoBanner()
        {
            // Set before InitializeComponent so font-based autoscaling measures against this
            // pixel-sized font.
            this.Font = new Font("Microsoft Sans Serif", 10.0F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
        }

        public void SetMessage(string title, string detail)
        {
            infoLabel.Text = title;
            infoDetail.Text = detail;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, CytelioColors.SessionExpiresBannerBorderColor, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            this.infoLabel = new Label();
            this.infoDetail = new Label();
            this.infoImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).BeginInit();
            this.SuspendLayout();

            // infoLabel
            this.infoLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.infoLabel.ForeColor = Color.FromArgb(114, 42, 40);
            this.infoLabel.Location = new Point(43, 8);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(295, 20);
            this.infoLabel.AutoEllipsis = true;

            // infoDetail
            this.infoDetail.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.infoDetail.ForeColor = Color.FromArgb(114, 42, 40);
            this.infoDetail.Location = new Point(43, 30);
            this.infoDetail.Name = "infoDetail";
            this.infoDetail.Size = new Size(295, 25);
            this.infoDetail.AutoEllipsis = true;

            // infoImage
            this.infoImage.Image = Resources.orange_info;
            this.infoImage.Location = new Point(13, 11);
            this.infoImage.Margin = new Padding(2);
            this.infoImage.Name = "infoImage";
            this.infoImage.Size = new Size(26, 28);
            this.infoImage.TabStop = false;

            // ConnectionInfoBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = CytelioColors.SessionExpiresBannerColor;
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.infoDetail);
            this.Controls.Add(this.infoImage);
            this.DoubleBuffered = true;
            this.Name = "ConnectionInfoBanner";
            this.Size = new Size(348, 64);
            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).EndInit();
            this.ResumeLayout(false);
        }

        private Label infoLabel;
        private Label infoDetail;
        private PictureBox infoImage;
    }
}
