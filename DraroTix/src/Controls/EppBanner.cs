using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    /// <summary>
    /// Banner with the protection (EPP) status: an icon and a text for the status, and the
    /// progress of an on-demand scan. A click anywhere on it raises Click.
    /// </summary>
    public class EppBanner : UserControl
    {
        public enum ProtectionStatus
        {
            NoServiceCommunication,
            Protected,
            Unprotected,
            ProtectedWarning,
            Starting,
            NotRegistered
        }

        public EppBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
            // The children cover the banner, so their clicks are passed on as the banner's own.
            foreach (Control control in Controls)
                control.Click += (sender, e) => OnClick(e);
        }

        public void SetProtectionStatus(ProtectionStatus status)
        {
            switch (status)
            {
                case ProtectionStatus.Protected:
                    statusIcon.Image = Resources.epp_protection_status_protected_icon;
                    statusLabel.Text = Resources.epp_protection_status_protected_text;
                    break;
                case ProtectionStatus.ProtectedWarning:
                    statusIcon.Image = Resources.epp_protection_status_protected_warn_icon;
                    statusLabel.Text = Resources.epp_protection_status_needs_attention_text;
                    break;
                case ProtectionStatus.Starting:
                    statusIcon.Image = Resources.epp_protection_status_protected_warn_icon;
                    statusLabel.Text = Resources.epp_protection_status_starting_text;
                    break;
                case ProtectionStatus.NotRegistered:
                    statusIcon.Image = Resources.epp_protection_status_unprotected_icon;
                    statusLabel.Text = Resources.epp_protection_status_needs_attention_text;
                    break;
                default:
                    statusIcon.Image = Resources.epp_protection_status_unprotected_icon;
                    statusLabel.Text = Resources.epp_protection_status_unprotected_text;
                    break;
            }
        }

        public void SetProgressLabelData(string text, bool visible)
        {
            progressLabel.Text = text;
            progressLabel.Visible = visible;
        }

        public void StartScan()
        {
            scanImage.Visible = true;
        }

        public void StopScan()
        {
            scanImage.Visible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, CytelioColors.GreenBannerBorderColor, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            this.statusIcon = new PictureBox();
            this.statusLabel = new Label();
            this.progressLabel = new Label();
            this.scanImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanImage)).BeginInit();
            this.SuspendLayout();

            // statusIcon
            this.statusIcon.Location = new Point(13, 18);
            this.statusIcon.Name = "statusIcon";
            this.statusIcon.Size = new Size(28, 28);
            this.statusIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.statusIcon.TabStop = false;

            // statusLabel
            this.statusLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = CytelioColors.UserInfoTextColor;
            this.statusLabel.Location = new Point(50, 20);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(200, 25);
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;

            // progressLabel
            this.progressLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.ForeColor = CytelioColors.UserInfoTextColor;
            this.progressLabel.Location = new Point(285, 20);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(55, 25);
            this.progressLabel.TextAlign = ContentAlignment.MiddleRight;
            this.progressLabel.Visible = false;

            // scanImage
            this.scanImage.Image = Resources.progress_bar;
            this.scanImage.Location = new Point(255, 18);
            this.scanImage.Name = "scanImage";
            this.scanImage.Size = new Size(28, 28);
            this.scanImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.scanImage.TabStop = false;
            this.scanImage.Visible = false;

            // EppBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.statusIcon);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.scanImage);
            this.DoubleBuffered = true;
            this.Name = "EppBanner";
            this.Size = new Size(348, 64);
            ((System.ComponentModel.ISupportInitialize)(this.statusIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanImage)).EndInit();
            this.ResumeLayout(false);
        }

        private PictureBox statusIcon;
        private Label statusLabel;
        private Label progressLabel;
        private PictureBox scanImage;
    }
}
