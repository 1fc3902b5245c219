namespace DraroTix.Screens
{
    partial class TestPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonSignIn;
        private System.Windows.Forms.Button buttonTestResetPassword;
        private System.Windows.Forms.Button buttonTestNotifications;
        private System.Windows.Forms.Button buttonTestEmail;
        private System.Windows.Forms.Button buttonTestSplitTunnel;
        private System.Windows.Forms.Button buttonTestVersion;
        private System.Windows.Forms.Button buttonTestCode;
        private System.Windows.Forms.Button buttonApproveDeleteUser;
        private System.Windows.Forms.Button button1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestPanel));
            this.buttonSignIn = new System.Windows.Forms.Button();
            this.buttonTestResetPassword = new System.Windows.Forms.Button();
            this.buttonTestNotifications = new System.Windows.Forms.Button();
            this.buttonTestEmail = new System.Windows.Forms.Button();
            this.buttonTestSplitTunnel = new System.Windows.Forms.Button();
            this.buttonTestVersion = new System.Windows.Forms.Button();
            this.buttonTestCode = new System.Windows.Forms.Button();
            this.buttonApproveDeleteUser = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonConnectDisconnect = new System.Windows.Forms.Button();
            this.buttonNewVerAdmin = new System.Windows.Forms.Button();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonTestBypassCode = new System.Windows.Forms.Button();
            this.buttonErrorMessage = new System.Windows.Forms.Button();
            this.buttonSplash = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSignIn
            // 
            this.buttonSignIn.Location = new System.Drawing.Point(0, 75);
            this.buttonSignIn.Name = "buttonSignIn";
            this.buttonSignIn.Size = new System.Drawing.Size(86, 37);
            this.buttonSignIn.TabIndex = 25;
            this.buttonSignIn.TabStop = false;
            this.buttonSignIn.Text = "Sign In from Splash";
            this.toolTip1.SetToolTip(this.buttonSignIn, "Simulate Start from Splash screen.");
            this.buttonSignIn.UseVisualStyleBackColor = true;
            this.buttonSignIn.Click += new System.EventHandler(this.buttonSignIn_Click);
            // 
            // buttonTestResetPassword
            // 
            this.buttonTestResetPassword.Location = new System.Drawing.Point(6, 19);
            this.buttonTestResetPassword.Name = "buttonTestResetPassword";
            this.buttonTestResetPassword.Size = new System.Drawing.Size(141, 23);
            this.buttonTestResetPassword.TabIndex = 15;
            this.buttonTestResetPassword.TabStop = false;
            this.buttonTestResetPassword.Text = "Show \"Reset password\"";
            this.buttonTestResetPassword.UseVisualStyleBackColor = true;
            this.buttonTestResetPassword.Click += new System.EventHandler(this.buttonTestResetPassword_Click);
            // 
            // buttonTestNotifications
            // 
            this.buttonTestNotifications.Location = new System.Drawing.Point(6, 77);
            this.buttonTestNotifications.Name = "buttonTestNotifications";
            this.buttonTestNotifications.Size = new System.Drawing.Size(141, 23);
            this.buttonTestNotifications.TabIndex = 14;
            this.buttonTestNotifications.TabStop = false;
            this.buttonTestNotifications.Text = "Show \"alert notification\"";
            this.buttonTestNotifications.UseVisualStyleBackColor = true;
            this.buttonTestNotifications.Click += new System.EventHandler(this.buttonTestNotifications_Click);
            // 
            // buttonTestEmail
            // 
            this.buttonTestEmail.Location = new System.Drawing.Point(6, 48);
            this.buttonTestEmail.Name = "buttonTestEmail";
            this.buttonTestEmail.Size = new System.Drawing.Size(141, 23);
            this.buttonTestEmail.TabIndex = 16;
            this.buttonTestEmail.TabStop = false;
            this.buttonTestEmail.Text = "Show \"Check your email\"";
            this.buttonTestEmail.UseVisualStyleBackColor = true;
            this.buttonTestEmail.Click += new System.EventHandler(this.buttonTestEmail_Click);
            // 
            // buttonTestSplitTunnel
            // 
            this.buttonTestSplitTunnel.Location = new System.Drawing.Point(6, 135);
            this.buttonTestSplitTunnel.Name = "buttonTestSplitTunnel";
            this.buttonTestSplitTunnel.Size = new System.Drawing.Size(141, 35);
            this.buttonTestSplitTunnel.TabIndex = 17;
            this.buttonTestSplitTunnel.TabStop = false;
            this.buttonTestSplitTunnel.Text = "Show \"Split tunnel configuration\"";
            this.buttonTestSplitTunnel.UseVisualStyleBackColor = true;
            this.buttonTestSplitTunnel.Click += new System.EventHandler(this.buttonTestSplitTunnel_Click);
            // 
            // buttonTestVersion
            // 
            this.buttonTestVersion.Location = new System.Drawing.Point(6, 176);
            this.buttonTestVersion.Name = "buttonTestVersion";
            this.buttonTestVersion.Size = new System.Drawing.Size(141, 23);
            this.buttonTestVersion.TabIndex = 18;
            this.buttonTestVersion.TabStop = false;
            this.buttonTestVersion.Text = "Show \"new version available\"";
            this.buttonTestVersion.UseVisualStyleBackColor = true;
            this.buttonTestVersion.Click += new System.EventHandler(this.buttonTestVersion_Click);
            // 
            // buttonTestCode
            // 
            this.buttonTestCode.Location = new System.Drawing.Point(6, 205);
            this.buttonTestCode.Name = "buttonTestCode";
            this.buttonTestCode.Size = new System.Drawing.Size(141, 23);
            this.buttonTestCode.TabIndex = 19;
            this.buttonTestCode.TabStop = false;
            this.buttonTestCode.Text = "Show \"Enter code\"";
            this.buttonTestCode.UseVisualStyleBackColor = true;
            this.buttonTestCode.Click += new System.EventHandler(this.buttonTestCode_Click);
            // 
            // buttonApproveDeleteUser
            // 
            this.buttonApproveDeleteUser.Location = new System.Drawing.Point(6, 106);
            this.buttonApproveDeleteUser.Name = "buttonApproveDeleteUser";
            this.buttonApproveDeleteUser.Size = new System.Drawing.Size(141, 23);
            this.buttonApproveDeleteUser.TabIndex = 21;
            this.buttonApproveDeleteUser.TabStop = false;
            this.buttonApproveDeleteUser.Text = "Show \"approve delete user\"";
            this.buttonApproveDeleteUser.UseVisualStyleBackColor = true;
            this.buttonApproveDeleteUser.Click += new System.EventHandler(this.buttonApproveDeleteUser_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(303, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonConnectDisconnect
            // 
            this.buttonConnectDisconnect.Location = new System.Drawing.Point(3, 152);
            this.buttonConnectDisconnect.Name = "buttonConnectDisconnect";
            this.buttonConnectDisconnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnectDisconnect.TabIndex = 28;
            this.buttonConnectDisconnect.Text = "Connect";
            this.buttonConnectDisconnect.UseVisualStyleBackColor = true;
            this.buttonConnectDisconnect.Click += new System.EventHandler(this.buttonConnectDisconnect_Click);
            // 
            // buttonNewVerAdmin
            // 
            this.buttonNewVerAdmin.Location = new System.Drawing.Point(282, 90);
            this.buttonNewVerAdmin.Name = "buttonNewVerAdmin";
            this.buttonNewVerAdmin.Size = new System.Drawing.Size(89, 26);
            this.buttonNewVerAdmin.TabIndex = 30;
            this.buttonNewVerAdmin.Text = "NewVer Admin";
            this.toolTip1.SetToolTip(this.buttonNewVerAdmin, "Simulate new version event when user belong to Admins group. Selet About to check" +
        " results.");
            this.buttonNewVerAdmin.UseVisualStyleBackColor = true;
            this.buttonNewVerAdmin.Click += new System.EventHandler(this.buttonNewVerAdmin_Click);
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.BackgroundImage")));
            this.minimizeButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.minimizeButton1.ImageHover = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageHover")));
            this.minimizeButton1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageNormal")));
            this.minimizeButton1.ImageParentHover = null;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(360, 7);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 29;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(600, 26);
            this.gradientPanel1.TabIndex = 27;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonTestBypassCode);
            this.groupBox1.Controls.Add(this.buttonErrorMessage);
            this.groupBox1.Controls.Add(this.buttonTestResetPassword);
            this.groupBox1.Controls.Add(this.buttonApproveDeleteUser);
            this.groupBox1.Controls.Add(this.buttonTestCode);
            this.groupBox1.Controls.Add(this.buttonTestVersion);
            this.groupBox1.Controls.Add(this.buttonTestSplitTunnel);
            this.groupBox1.Controls.Add(this.buttonTestEmail);
            this.groupBox1.Controls.Add(this.buttonTestNotifications);
            this.groupBox1.Location = new System.Drawing.Point(92, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(153, 361);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Test Message boxes";
            // 
            // buttonTestBypassCode
            // 
            this.buttonTestBypassCode.Location = new System.Drawing.Point(6, 231);
            this.buttonTestBypassCode.Name = "buttonTestBypassCode";
            this.buttonTestBypassCode.Size = new System.Drawing.Size(141, 23);
            this.buttonTestBypassCode.TabIndex = 24;
            this.buttonTestBypassCode.TabStop = false;
            this.buttonTestBypassCode.Text = "Show \"Enter code\"";
            this.buttonTestBypassCode.UseVisualStyleBackColor = true;
            this.buttonTestBypassCode.Click += new System.EventHandler(this.buttonTestBypassCode_Click);
            // 
            // buttonErrorMessage
            // 
            this.buttonErrorMessage.Location = new System.Drawing.Point(6, 263);
            this.buttonErrorMessage.Name = "buttonErrorMessage";
            this.buttonErrorMessage.Size = new System.Drawing.Size(141, 23);
            this.buttonErrorMessage.TabIndex = 22;
            this.buttonErrorMessage.TabStop = false;
            this.buttonErrorMessage.Text = "Show \"Error Message\"";
            this.buttonErrorMessage.UseVisualStyleBackColor = true;
            this.buttonErrorMessage.Click += new System.EventHandler(this.buttonErrorMessage_Click);
            // 
            // buttonSplash
            // 
            this.buttonSplash.Location = new System.Drawing.Point(0, 39);
            this.buttonSplash.Name = "buttonSplash";
            this.buttonSplash.Size = new System.Drawing.Size(86, 30);
            this.buttonSplash.TabIndex = 33;
            this.buttonSplash.TabStop = false;
            this.buttonSplash.Text = "Splash";
            this.toolTip1.SetToolTip(this.buttonSplash, "Simulate Start from Splash screen.");
            this.buttonSplash.UseVisualStyleBackColor = true;
            this.buttonSplash.Click += new System.EventHandler(this.buttonSplash_Click);
            // 
            // TestPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSplash);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonNewVerAdmin);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.buttonConnectDisconnect);
            this.Controls.Add(this.buttonSignIn);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "TestPanel";
            this.Size = new System.Drawing.Size(380, 600);
            this.VisibleChanged += new System.EventHandler(this.TestPanel_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button buttonConnectDisconnect;
        private Controls.Buttons.MinimizeButton minimizeButton1;
        private System.Windows.Forms.Button buttonNewVerAdmin;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonErrorMessage;
        private System.Windows.Forms.Button buttonTestBypassCode;
        private System.Windows.Forms.Button buttonSplash;
    }
}
