namespace DraroTix.Screens
{
    partial class ContactSupportScreen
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.ptxtBoxName = new DraroTix.Controls.PlaceholderTextBox();
            this.ptxtBoxDescription = new DraroTix.Controls.PlaceholderTextBox();
            this.ptxtBoxEmail = new DraroTix.Controls.PlaceholderTextBox();
            this.btnContactSupport = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.pbtnClose = new DraroTix.Controls.Buttons.PictureButton();
            this.SettingsPanel_progressBar = new DraroTix.Controls.CytelioProgressBar();
            this.SettingsPanel_labelProgress = new DraroTix.Controls.SelectableLabel();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelTitle.Location = new System.Drawing.Point(47, 62);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(256, 37);
            this.labelTitle.TabIndex = 9;
            this.labelTitle.Text = "Contact support";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 10;
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.TabIndex = 11;
            // 
            // ptxtBoxName
            // 
            this.ptxtBoxName.EMail = false;
            this.ptxtBoxName.Location = new System.Drawing.Point(52, 138);
            this.ptxtBoxName.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ptxtBoxName.Name = "ptxtBoxName";
            this.ptxtBoxName.Password = false;
            this.ptxtBoxName.PlaceholderText = "User name";
            this.ptxtBoxName.Size = new System.Drawing.Size(403, 59);
            this.ptxtBoxName.TabIndex = 12;
            this.ptxtBoxName.Title = "Name";
            this.ptxtBoxName.EnterPressed += new System.EventHandler(this.btnContactSupport_Click);
            this.ptxtBoxName.EscapePressed += new System.EventHandler(this.pbtnClose_Click);
            // 
            // ptxtBoxDescription
            // 
            this.ptxtBoxDescription.EMail = false;
            this.ptxtBoxDescription.Location = new System.Drawing.Point(52, 352);
            this.ptxtBoxDescription.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ptxtBoxDescription.Name = "ptxtBoxDescription";
            this.ptxtBoxDescription.Password = false;
            this.ptxtBoxDescription.PlaceholderText = "Description";
            this.ptxtBoxDescription.Size = new System.Drawing.Size(403, 59);
            this.ptxtBoxDescription.TabIndex = 15;
            this.ptxtBoxDescription.Title = "";
            this.ptxtBoxDescription.EnterPressed += new System.EventHandler(this.btnContactSupport_Click);
            this.ptxtBoxDescription.EscapePressed += new System.EventHandler(this.pbtnClose_Click);
            // 
            // ptxtBoxEmail
            // 
            this.ptxtBoxEmail.EMail = true;
            this.ptxtBoxEmail.ForeColor = System.Drawing.Color.FromArgb(239, 83, 80);
            this.ptxtBoxEmail.Location = new System.Drawing.Point(52, 245);
            this.ptxtBoxEmail.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ptxtBoxEmail.Name = "ptxtBoxEmail";
            this.ptxtBoxEmail.Password = false;
            this.ptxtBoxEmail.PlaceholderText = "Email address";
            this.ptxtBoxEmail.Size = new System.Drawing.Size(403, 59);
            this.ptxtBoxEmail.TabIndex = 14;
            this.ptxtBoxEmail.Title = "Email";
            this.ptxtBoxEmail.EnterPressed += new System.EventHandler(this.btnContactSupport_Click);
            this.ptxtBoxEmail.EscapePressed += new System.EventHandler(this.pbtnClose_Click);
            // 
            // btnContactSupport
            // 
            this.btnContactSupport.LabelText = "CREATE TICKET";
            this.btnContactSupport.Location = new System.Drawing.Point(271, 657);
            this.btnContactSupport.Name = "btnContactSupport";
            this.btnContactSupport.Size = new System.Drawing.Size(184, 44);
            this.btnContactSupport.TabIndex = 16;
            this.btnContactSupport.Click += new System.EventHandler(this.btnContactSupport_Click);
            // 
            // pbtnClose
            // 
            this.pbtnClose.BackgroundImage = global::DraroTix.Properties.Resources.close;
            this.pbtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbtnClose.ImageHover = global::DraroTix.Properties.Resources.close_hover;
            this.pbtnClose.ImageNormal = global::DraroTix.Properties.Resources.close;
            this.pbtnClose.ImageParentHover = global::DraroTix.Properties.Resources.close_hover;
            this.pbtnClose.LinkToParent = false;
            this.pbtnClose.Location = new System.Drawing.Point(395, 62);
            this.pbtnClose.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pbtnClose.Name = "pbtnClose";
            this.pbtnClose.Size = new System.Drawing.Size(53, 49);
            this.pbtnClose.TabIndex = 17;
            this.pbtnClose.Click += new System.EventHandler(this.pbtnClose_Click);
            // 
            // SettingsPanel_progressBar
            // 
            this.SettingsPanel_progressBar.BackgroundColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.SettingsPanel_progressBar.BarColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.SettingsPanel_progressBar.BorderColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.SettingsPanel_progressBar.Location = new System.Drawing.Point(52, 431);
            this.SettingsPanel_progressBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SettingsPanel_progressBar.Maximum = 100;
            this.SettingsPanel_progressBar.Minimum = 0;
            this.SettingsPanel_progressBar.Name = "SettingsPanel_progressBar";
            this.SettingsPanel_progressBar.Size = new System.Drawing.Size(403, 12);
            this.SettingsPanel_progressBar.Step = 1;
            this.SettingsPanel_progressBar.TabIndex = 18;
            this.SettingsPanel_progressBar.Text = "cytelioProgrsssBar1";
            this.SettingsPanel_progressBar.Value = 0;
            // 
            // SettingsPanel_labelProgress
            // 
            this.SettingsPanel_labelProgress.AutoSize = true;
            this.SettingsPanel_labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.SettingsPanel_labelProgress.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.SettingsPanel_labelProgress.Location = new System.Drawing.Point(48, 447);
            this.SettingsPanel_labelProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettingsPanel_labelProgress.Name = "SettingsPanel_labelProgress";
            this.SettingsPanel_labelProgress.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.SettingsPanel_labelProgress.Selected = false;
            this.SettingsPanel_labelProgress.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.SettingsPanel_labelProgress.Size = new System.Drawing.Size(225, 18);
            this.SettingsPanel_labelProgress.TabIndex = 19;
            this.SettingsPanel_labelProgress.Text = "Don’t ask again on this computer";
            // 
            // ContactSupportScreen
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.SettingsPanel_labelProgress);
            this.Controls.Add(this.SettingsPanel_progressBar);
            this.Controls.Add(this.pbtnClose);
            this.Controls.Add(this.btnContactSupport);
            this.Controls.Add(this.ptxtBoxDescription);
            this.Controls.Add(this.ptxtBoxEmail);
            this.Controls.Add(this.ptxtBoxName);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.labelTitle);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ContactSupportScreen";
            this.Size = new System.Drawing.Size(507, 800);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private DraroTix.Controls.GradientPanel gradientPanel1;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
        private DraroTix.Controls.PlaceholderTextBox ptxtBoxName;
        private DraroTix.Controls.PlaceholderTextBox ptxtBoxDescription;
        private DraroTix.Controls.PlaceholderTextBox ptxtBoxEmail;
        private DraroTix.Controls.Buttons.CTA_MainButton btnContactSupport;
        private DraroTix.Controls.Buttons.PictureButton pbtnClose;
        private DraroTix.Controls.CytelioProgressBar SettingsPanel_progressBar;
        private DraroTix.Controls.SelectableLabel SettingsPanel_labelProgress;
    }
}
