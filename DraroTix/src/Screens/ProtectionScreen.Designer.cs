namespace DraroTix.Screens
{
    partial class ProtectionScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectPanel));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.scrollablePanel = new DraroTix.Controls.UsersScrollablePanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.quarantineMsg = new System.Windows.Forms.Label();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.ImageHover = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageHover")));
            this.minimizeButton1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageNormal")));
            this.minimizeButton1.ImageParentHover = null;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(360, 7);
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelTitle.Location = new System.Drawing.Point(35, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(175, 30);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Protection";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // quarantineMsg
            // 
            this.quarantineMsg.Location = new System.Drawing.Point(40, 94);
            this.quarantineMsg.Name = "emptyQuarantineMsg";
            this.quarantineMsg.Size = new System.Drawing.Size(151, 13);
            this.quarantineMsg.TabIndex = 3;
            this.quarantineMsg.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.quarantineMsg.Text = "No quarantined files to display.";
            // 
            // scrollablePanel
            // 
            this.scrollablePanel.BackColor = System.Drawing.Color.White;
            this.scrollablePanel.EditablePanel.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel.EditablePanel.Name = "ScrollPanel";
            this.scrollablePanel.EditablePanel.Size = new System.Drawing.Size(355, 1);
            this.scrollablePanel.EditablePanel.TabIndex = 2;
            this.scrollablePanel.Location = new System.Drawing.Point(0, 130);
            this.scrollablePanel.Margin = new System.Windows.Forms.Padding(5);
            this.scrollablePanel.Name = "scrollablePanel";
            this.scrollablePanel.ScrollBarSize = 100;
            this.scrollablePanel.Size = new System.Drawing.Size(375, 500);
            // 
            // ProtectionScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.scrollablePanel);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.quarantineMsg);
            this.Name = "ProtectionScreen";
            this.Size = new System.Drawing.Size(380, 650);
            this.ResumeLayout(false);

        }

        #endregion

        private DraroTix.Controls.UsersScrollablePanel scrollablePanel;
        private DraroTix.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label quarantineMsg;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
    }
}
