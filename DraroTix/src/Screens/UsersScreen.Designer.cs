namespace DraroTix.Screens
{
    partial class UsersScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DraroTix.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label labelTitle;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
        private DraroTix.Controls.UsersScrollablePanel usersScrollablePanel1;
        private DraroTix.Controls.NotificationLabel disconnectNotification;
        private DraroTix.Controls.NotificationLabel neverOffNotification;
        private DraroTix.Controls.NotificationLabel neverOffNotification2;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.usersScrollablePanel1 = new DraroTix.Controls.UsersScrollablePanel();
            this.disconnectNotification = new DraroTix.Controls.NotificationLabel();
            this.neverOffNotification = new DraroTix.Controls.NotificationLabel();
            this.neverOffNotification2 = new DraroTix.Controls.NotificationLabel();
            this.pbtnAddUser = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.pbtnSaveManualPop = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.SuspendLayout();
            // labelTitle
            // 
            var g = this.CreateGraphics();
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.labelTitle.Location = new System.Drawing.Point(52, 59);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(253, 40);
            this.labelTitle.TabIndex = 7;
            this.labelTitle.Text = "Manage Users";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // usersScrollablePanel1
            // 
            this.usersScrollablePanel1.BackColor = System.Drawing.Color.White;
            // 
            // disconnectNotification
            // 
            this.disconnectNotification.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.disconnectNotification.PlateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.disconnectNotification.Location = new System.Drawing.Point(12, 59);
            this.disconnectNotification.Name = "disconnectNotification";
            this.disconnectNotification.Size = new System.Drawing.Size(293, 37);
            this.disconnectNotification.TabIndex = 0;
            this.disconnectNotification.Text = "Disconnect to edit users";
            this.disconnectNotification.Visible = false;
            // 
            // neverOffNotification
            // 
            this.neverOffNotification.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.neverOffNotification.PlateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.neverOffNotification.Location = new System.Drawing.Point(12, 59);
            this.neverOffNotification.Name = "neverOffNotification";
            this.neverOffNotification.Size = new System.Drawing.Size(293, 37);
            this.neverOffNotification.TabIndex = 0;
            this.neverOffNotification.Text = "You can’t add or edit users.";
            this.neverOffNotification.Visible = false;
            // 
            // neverOffNotification2
            // 
            this.neverOffNotification2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.neverOffNotification2.PlateBackColor = System.Drawing.Color.Transparent;
            this.neverOffNotification2.Location = new System.Drawing.Point(12, 104);
            this.neverOffNotification2.Name = "neverOffNotification2";
            this.neverOffNotification2.Size = new System.Drawing.Size(452, 37);
            this.neverOffNotification2.TabIndex = 0;
            this.neverOffNotification2.Text = "For more information, please contact your system admin";
            this.neverOffNotification2.Visible = false;
            // 
            // usersScrollablePanel1
            // 
            this.usersScrollablePanel1.EditablePanel.Location = new System.Drawing.Point(0, 0);
            this.usersScrollablePanel1.EditablePanel.Name = "ScrollPanel";
            this.usersScrollablePanel1.EditablePanel.Size = new System.Drawing.Size(355, 1);
            this.usersScrollablePanel1.EditablePanel.TabIndex = 2;
            this.usersScrollablePanel1.Location = new System.Drawing.Point(0, 153);
            this.usersScrollablePanel1.Margin = new System.Windows.Forms.Padding(5);
            this.usersScrollablePanel1.Name = "usersScrollablePanel1";
            this.usersScrollablePanel1.ScrollBarSize = 30;
            this.usersScrollablePanel1.Size = new System.Drawing.Size(491, 640);
            this.usersScrollablePanel1.TabIndex = 11;
            // 
            // pbtnAddUser
            // 
            this.pbtnAddUser.Enabled = true;
            this.pbtnAddUser.LabelText = "Add User";
            this.pbtnAddUser.Location = new System.Drawing.Point(310, 56);
            this.pbtnAddUser.Name = "pbtnAddUser";
            this.pbtnAddUser.Size = new System.Drawing.Size(135, 48);
            this.pbtnAddUser.TabIndex = 9;
            this.pbtnAddUser.Click += new System.EventHandler(this.pbtnAddUser_Click);
            // 
            // pbtnSaveManualPop
            // 
            this.pbtnSaveManualPop.Enabled = true;
            this.pbtnSaveManualPop.LabelText = "Save";
            this.pbtnSaveManualPop.Location = new System.Drawing.Point(156, 730);
            this.pbtnSaveManualPop.Name = "pbtnSaveManualPop";
            this.pbtnSaveManualPop.Size = new System.Drawing.Size(195, 48);
            this.pbtnSaveManualPop.TabIndex = 9;
            this.pbtnSaveManualPop.Click += new System.EventHandler(this.pbtnSaveManualPop_Click);
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.TabIndex = 8;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 1;

            // UsersScreen
            // 
            if (DraroTix.Model.AccountsManager.Instance.isVdiMode())
            {
                labelTitle.Text = "UATS sessions";
            }
            else
            {
                this.Controls.Add(this.pbtnAddUser);
                this.Controls.Add(this.disconnectNotification);
            }
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.usersScrollablePanel1);
            this.Controls.Add(this.pbtnSaveManualPop);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.neverOffNotification);
            this.Controls.Add(this.neverOffNotification2);
            this.Controls.Add(this.gradientPanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UsersScreen";
            this.Size = new System.Drawing.Size(507, 800);

            switch ((int)g.DpiX)
            {
                case 144:
                    minimizeButton1.Location = new System.Drawing.Point(440, 9);
                    pbtnAddUser.Location = new System.Drawing.Point(310 + 70, 62);
                    Size = new System.Drawing.Size(467, 800);
                    break;
                case 120:
                    minimizeButton1.Location = new System.Drawing.Point(460, 9);
                    pbtnAddUser.Location = new System.Drawing.Point(310 + 78, 62);
                    pbtnAddUser.Size = new System.Drawing.Size(55, 55);
                    Size = new System.Drawing.Size(487, 800);
                    break;
                default:
                    break;
            }
            this.ResumeLayout(false);
        }
        #endregion
    }
}
