using System.ComponentModel;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    partial class UserInfoBanner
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
            LabelUserName = new Label();
            LabelAccountName = new Label();
            LabelPopName = new Label();
            SuspendLayout();
            // 
            // LabelUserName
            // 
            LabelUserName.Font =
                new System.Drawing.Font("Segoe UI", 17F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LabelUserName.ForeColor = CytelioColors.UserInfoTextColor;
            LabelUserName.Location =
                new System.Drawing.Point(13, 0);
            LabelUserName.Name = "LabelUserName";
            LabelUserName.Size =
                new System.Drawing.Size(340, 30);
            LabelUserName.TabIndex = 0;
            LabelUserName.TextAlign =
                System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelAccountName
            // 
            LabelAccountName.AutoEllipsis = true;
            LabelAccountName.Font = new System.Drawing.Font("Segoe UI", 12F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LabelAccountName.ForeColor = CytelioColors.UserInfoTextColor;
            LabelAccountName.Location =
                new System.Drawing.Point(13, 31);
            LabelAccountName.Name = "LabelAccountName";
            LabelAccountName.Size = new System.Drawing.Size(340, 22);
            LabelAccountName.TabIndex = 1;
            LabelAccountName.AutoEllipsis = true;
            // 
            // LabelPopName
            // 
            LabelPopName.Font = new System.Drawing.Font("Segoe UI", 12F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LabelPopName.ForeColor = CytelioColors.UserInfoTextColor;
            LabelPopName.Location =
                new System.Drawing.Point(13, 55);
            LabelPopName.Name = "LabelPopName";
            LabelPopName.Size = new System.Drawing.Size(340, 22);
            LabelPopName.TabIndex = 2;
            LabelAccountName.AutoEllipsis = true;
            // 
            // UserInfoBanner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(LabelPopName);
            Controls.Add(LabelAccountName);
            Controls.Add(LabelUserName);
            DoubleBuffered = true;
            Name = "UserInfoBanner";
            Size = new System.Drawing.Size(348, 81);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label LabelUserName;
        private Label LabelAccountName;
        private Label LabelPopName;
    }
}
