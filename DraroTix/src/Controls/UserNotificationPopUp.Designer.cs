using System.ComponentModel;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    partial class UserNotificationPopUp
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
            labelTitle = new Label();
            labelBody = new Label();
            SuspendLayout();
            // 
            // closeButton
            // 
            buttonExit.BackColor = System.Drawing.Color.Transparent;
            buttonExit.Location = new System.Drawing.Point(330, 10);
            buttonExit.Margin = new Padding(5);
            buttonExit.Name = "closeButton";
            buttonExit.Size = new System.Drawing.Size(15, 14);
            buttonExit.TabIndex = 0;
            buttonExit.Click += ButtonExit_Click;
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
            // labelTitle
            // 
            labelTitle.AutoSize = false;
            labelTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Pixel);
            labelTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            labelTitle.BackColor = System.Drawing.Color.Transparent;
            labelTitle.Location = new System.Drawing.Point(29, 68);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(300, 24);
            labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBody
            // 
            labelBody.AutoSize = false;
            labelBody.AutoEllipsis = true;
            labelBody.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel);
            labelBody.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            labelBody.BackColor = System.Drawing.Color.Transparent;
            labelBody.Location = new System.Drawing.Point(29, 96);
            labelBody.Name = "labelBody";
            labelBody.Size = new System.Drawing.Size(300, 90);
            labelBody.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // UserNotificationPopUp
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(355, 200);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UserNotificationPopUp";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.WindowsDefaultLocation;
            BackColor = System.Drawing.Color.White;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(buttonExit);
            Controls.Add(labelTitle);
            Controls.Add(labelBody);
            Controls.Add(catologo);
            ResumeLayout(false);
        }

        #endregion

        private CloseButton buttonExit;
        private PictureBox catologo;
        private Label labelTitle;
        private Label labelBody;
    }
}
