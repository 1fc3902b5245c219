using System.ComponentModel;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    partial class SessionExpiresBanner
    {
        private IContainer components;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            accessExpiredLabel = new Label();
            reconnectBtn = new CTA_MainButton();
            infoImageSessionExpire = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)infoImageSessionExpire)
                .BeginInit();
            SuspendLayout();
            // 
            // accessExpiredLabel
            // 
            accessExpiredLabel.AutoSize = true;
            accessExpiredLabel.Font = new System.Drawing.Font("Segoe UI", 12F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            accessExpiredLabel.Location =
                new System.Drawing.Point(43, 11);
            accessExpiredLabel.Name = "accessExpiredLabel";
            accessExpiredLabel.Size =
                new System.Drawing.Size(175, 40);
            accessExpiredLabel.TabIndex = 0;
            accessExpiredLabel.Text = "This session expires in \n";
            accessExpiredLabel.ForeColor =
                System.Drawing.Color.FromArgb(114, 42, 40);
            // 
            // reconnectBtn
            // 
            reconnectBtn.BackColor =
                System.Drawing.Color.FromArgb(21, 136, 100);
            reconnectBtn.ButtonForeColor = System.Drawing.Color.White;
            reconnectBtn.ButtonMouseOverForeColor =
                System.Drawing.Color.White;
            reconnectBtn.ForeColor = System.Drawing.Color.White;
            reconnectBtn.LabelText = "Authenticate";
            reconnectBtn.Location =
                new System.Drawing.Point(230, 15);
            reconnectBtn.Margin = new Padding(4);
            reconnectBtn.Name = "reconnectBtn";
            reconnectBtn.Size =
                new System.Drawing.Size(110, 34);
            reconnectBtn.Click +=
                ReconnectBtn_Click;
            reconnectBtn.TabIndex = 1;
            // 
            // infoImageSessionExpire
            // 
            infoImageSessionExpire.BackColor = CytelioColors.SessionExpiresBannerColor;
            infoImageSessionExpire.Image = Resources.orange_info;
            infoImageSessionExpire.Location =
            new System.Drawing.Point(13, 20);
            infoImageSessionExpire.Margin = new Padding(2);
            infoImageSessionExpire.Name = "infoImageSessionExpire";
            infoImageSessionExpire.Size = new System.Drawing.Size(26, 28);
            infoImageSessionExpire.TabIndex = 2;
            infoImageSessionExpire.TabStop = false;
            // 
            // SessionExpiresBanner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = CytelioColors.SessionExpiresBannerColor;
            Controls.Add(accessExpiredLabel);
            Controls.Add(reconnectBtn);
            Controls.Add(infoImageSessionExpire);
            DoubleBuffered = true;
            Name = "SessionExpiresBanner";
            Size = new System.Drawing.Size(348, 64);
            ((System.ComponentModel.ISupportInitialize)infoImageSessionExpire)
                .EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Label accessExpiredLabel;
        private CTA_MainButton reconnectBtn;
        private PictureBox infoImageSessionExpire;
    }
}
