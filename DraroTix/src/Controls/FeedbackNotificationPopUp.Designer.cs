using System.ComponentModel;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    partial class FeedbackNotificationPopUp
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
            buttonExit = new CloseButton();
            catologo = new PictureBox();
            buttonSendFeedback = new CTA_MainButton();
            buttonDontAskAgain = new CTA_SecondaryButton();
            labelNotification = new Label();
            SuspendLayout();
            // 
            // closeButton
            // 
            buttonExit.BackColor = System.Drawing.Color.Transparent;
            buttonExit.Location = new System.Drawing.Point(330, 10);
            buttonExit.Margin = new Padding(5);
            buttonExit.Name = "closeButton";
            buttonExit.Size = new System.Drawing.Size(15, 14);
            buttonExit.TabIndex = 2;
            buttonExit.Click += ButtonExit_Click;
            //
            // buttonSendFeedback
            //
            buttonSendFeedback.LabelText = Resources.user_feedback_button_send_notification;
            buttonSendFeedback.Location = new System.Drawing.Point(29, 133);
            buttonSendFeedback.Margin = new Padding(2);
            buttonSendFeedback.Name = "buttonSendFeedback";
            buttonSendFeedback.Size = new System.Drawing.Size(152, 32);
            buttonSendFeedback.TabIndex = 3;
            buttonSendFeedback.Click += ButtonSendFeedback_Click;
            //
            // buttonDontAskAgain
            //
            buttonDontAskAgain.LabelText = Resources.user_feedback_button_dont_ask;
            buttonDontAskAgain.Location = new System.Drawing.Point(190, 133);
            buttonDontAskAgain.Margin = new Padding(2);
            buttonDontAskAgain.Name = "buttonDontAskAgain";
            buttonDontAskAgain.Size = new System.Drawing.Size(142, 32);
            buttonDontAskAgain.TabIndex = 4;
            buttonDontAskAgain.Click += ButtonDontAskAgain_Click;
            //
            // labelNotification
            //
            labelNotification.AutoSize = false;
            labelNotification.Text = Resources.user_feedback_notification_text;
            labelNotification.BackColor = System.Drawing.Color.Transparent;
            labelNotification.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            labelNotification.Location = new System.Drawing.Point(29, 75);
            labelNotification.Name = "labelNotification";
            labelNotification.Size = new System.Drawing.Size(300, 40);
            labelNotification.Anchor = (
                AnchorStyles.Left
            );
            labelNotification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelNotification.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel);
            //
            // catologo
            //
            catologo.Location = new System.Drawing.Point(25, 25);
            catologo.Name = "catologo";
            catologo.Size = new System.Drawing.Size(90, 33);
            catologo.SizeMode = PictureBoxSizeMode.Zoom;
            catologo.Image =
                new System.Drawing.Bitmap(Resources.cytelio_logo_green, catologo.Size);
            // 
            // FeedbackNotificationPopUp
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(355, 182);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FeedbackNotificationPopUp";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.WindowsDefaultLocation;
            BackColor = System.Drawing.Color.White;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(buttonExit);
            Controls.Add(buttonDontAskAgain);
            Controls.Add(labelNotification);
            Controls.Add(catologo);
            Controls.Add(buttonSendFeedback);
            ResumeLayout(false);
        }

        #endregion

        private CloseButton buttonExit;
        private PictureBox catologo;
        private CTA_MainButton buttonSendFeedback;
        private CTA_SecondaryButton buttonDontAskAgain;
        private Label labelNotification;
    }
}
