using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    partial class WifiBanner : UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.infoLabel = new Label();
            this.infoDetail = new Label();
            this.infoImage = new PictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).BeginInit();
            this.SuspendLayout();

            // infoLabel
            this.infoLabel.AutoSize = false;
            this.infoLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.infoLabel.Location = new Point(43, 8);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(250, 20);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = Properties.Resources.wifi_connection_poor;
            this.infoLabel.ForeColor = Color.FromArgb(114, 42, 40);

            // infoDetail
            this.infoDetail.AutoSize = false;
            this.infoDetail.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.infoDetail.Location = new Point(43, 30);
            this.infoDetail.Name = "infoDetail";
            this.infoDetail.Size = new Size(300, 25);
            this.infoDetail.TabIndex = 1;
            this.infoDetail.Text = Properties.Resources.wifi_connection_poor_detail;
            this.infoDetail.ForeColor = Color.FromArgb(114, 42, 40);

            // infoImage
            this.infoImage.BackColor = CytelioColors.SessionExpiresBannerColor;
            this.infoImage.Image = ((Image)(Properties.Resources.orange_info));
            this.infoImage.Location = new Point(13, 11);
            this.infoImage.Margin = new Padding(2);
            this.infoImage.Name = "infoImageWarning";
            this.infoImage.Size = new Size(26, 28);
            this.infoImage.TabIndex = 2;
            this.infoImage.TabStop = false;

            // WifiBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = CytelioColors.SessionExpiresBannerColor;
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.infoDetail);
            this.Controls.Add(this.infoImage);
            this.DoubleBuffered = true;
            this.Name = "WifiBanner";
            this.Size = new Size(348, 64);
            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private Label infoLabel;
        private Label infoDetail;
        private PictureBox infoImage;
    }
}
