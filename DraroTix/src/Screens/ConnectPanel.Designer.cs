namespace DraroTix.Screens
{
    partial class ConnectPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectPanel));
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSubTitle = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelAccount = new System.Windows.Forms.Label();
            this.multiSessionEnabledLabel = new System.Windows.Forms.Label();
            this.vdiModeOfficeNetworkLabel = new System.Windows.Forms.Label();
            this.labelPoPname = new System.Windows.Forms.Label();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.ConnectDisconnectDelayTimer = new System.Windows.Forms.Timer(this.components);
            this.panelAlwaysOnAndTrustedNetwork = new System.Windows.Forms.Panel();
            this.lockNeverOff = new System.Windows.Forms.PictureBox();
            this.labelNeverOff1 = new System.Windows.Forms.Label();
            this.labelNeverOff2 = new System.Windows.Forms.Label();
            this.labelAlwaysOnTrustedNetwork1 = new System.Windows.Forms.Label();
            this.labelAlwaysOnTrustedNetwork2 = new System.Windows.Forms.Label();
            this.lockAlwaysOnTrustedNetwork = new System.Windows.Forms.PictureBox();
            this.labelTrustedNetwork = new System.Windows.Forms.Label();
            this.labelAlwaysOnPolicyEnabled = new System.Windows.Forms.Label();
            this.panelSessionExpire = new System.Windows.Forms.Panel();
            this.infoSessionExpire = new System.Windows.Forms.PictureBox();
            this.labelSessionExpire = new System.Windows.Forms.Label();
            this.labelSessionTime = new System.Windows.Forms.Label();
            this.btnSessionExpire = new System.Windows.Forms.Button();
            this.SessionWillExpireTimer = new System.Windows.Forms.Timer(this.components);
            this.userInfoBanner = new DraroTix.Controls.UserInfoBanner();
            this.vdiSessionsInfoBanner = new DraroTix.Controls.UserInfoBanner();
            this.sessionExpiresBanner = new DraroTix.Controls.SessionExpiresBanner();
            this.errorBanner = new DraroTix.Controls.ErrorBanner();
            this.wifiWarningBanner = new DraroTix.Controls.WifiBanner();
            this.captivePortalBanner = new DraroTix.Controls.WifiBanner();
            this.privateAccessBanner = new DraroTix.Controls.ToggleBanner();
            this.internetAccessBanner = new DraroTix.Controls.ToggleBanner();
            this.userInfoSlimBanner = new DraroTix.Controls.GeneralPurposeBanner();
            this.redAccessBanner = new DraroTix.Controls.RedBanner();
            this.protectionBanner = new DraroTix.Controls.EppBanner();
            this.eppToolTip = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockNeverOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoSessionExpire)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(237, 238, 240);
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(600, 26);
            this.gradientPanel1.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelTitle.Location = new System.Drawing.Point(0, 270);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(380, 35);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "Disconnected";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSubTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSubTitle.Location = new System.Drawing.Point(0, 305);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(380, 22);
            this.labelSubTitle.TabIndex = 4;
            this.labelSubTitle.Text = "00:11:22";
            this.labelSubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vdiModeOfficeNetworkLabel
            // 
            this.vdiModeOfficeNetworkLabel.BackColor = System.Drawing.Color.Transparent;
            this.vdiModeOfficeNetworkLabel.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.vdiModeOfficeNetworkLabel.ForeColor = DraroTix.Controls.CytelioColors.LightBlue1;
            this.vdiModeOfficeNetworkLabel.Location = new System.Drawing.Point(0, 330);
            this.vdiModeOfficeNetworkLabel.Name = "vdiModeOfficeModeLabel";
            this.vdiModeOfficeNetworkLabel.Size = new System.Drawing.Size(380, 35);
            this.vdiModeOfficeNetworkLabel.TabIndex = 5;
            this.vdiModeOfficeNetworkLabel.Text = "Office Network";
            this.vdiModeOfficeNetworkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vdiModeOfficeNetworkLabel.Hide();
            // 
            // multiSessionEnabledLabel
            // 
            this.multiSessionEnabledLabel.BackColor = System.Drawing.Color.Transparent;
            this.multiSessionEnabledLabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.multiSessionEnabledLabel.ForeColor = System.Drawing.Color.Black;
            this.multiSessionEnabledLabel.Location = new System.Drawing.Point(0, 360);
            this.multiSessionEnabledLabel.Name = "multiSessionEnabledlabel";
            this.multiSessionEnabledLabel.Size = new System.Drawing.Size(380, 30);
            this.multiSessionEnabledLabel.TabIndex = 6;
            this.multiSessionEnabledLabel.Text = "Multi Sessions Enabled";
            this.multiSessionEnabledLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAlwaysOnPolicyEnabled
            // 
            this.labelAlwaysOnPolicyEnabled.BackColor = System.Drawing.Color.Transparent;
            this.labelAlwaysOnPolicyEnabled.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAlwaysOnPolicyEnabled.Location = new System.Drawing.Point(0, 325);
            this.labelAlwaysOnPolicyEnabled.Name = "labelSubTitle";
            this.labelAlwaysOnPolicyEnabled.Size = new System.Drawing.Size(380, 22);
            this.labelAlwaysOnPolicyEnabled.TabIndex = 5;
            this.labelAlwaysOnPolicyEnabled.Text = DraroTix.Properties.Resources.always_on_policy_label;
            this.labelAlwaysOnPolicyEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUsername
            // 
            this.labelUsername.BackColor = System.Drawing.Color.Transparent;
            this.labelUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelUsername.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelUsername.Location = new System.Drawing.Point(0, 468);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(380, 33);
            this.labelUsername.TabIndex = 5;
            this.labelUsername.Text = "User name";
            this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAccount
            // 
            this.labelAccount.BackColor = System.Drawing.Color.Transparent;
            this.labelAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAccount.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelAccount.Location = new System.Drawing.Point(0, 505);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new System.Drawing.Size(380, 19);
            this.labelAccount.TabIndex = 6;
            this.labelAccount.Text = "Account";
            this.labelAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPoPname
            // 
            this.labelPoPname.BackColor = System.Drawing.Color.Transparent;
            this.labelPoPname.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPoPname.Location = new System.Drawing.Point(0, 524);
            this.labelPoPname.Name = "labelPoPname";
            this.labelPoPname.Size = new System.Drawing.Size(380, 21);
            this.labelPoPname.TabIndex = 7;
            this.labelPoPname.Text = "PoP.server.name";
            this.labelPoPname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.ImageHover = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageHover")));
            this.minimizeButton1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageNormal")));
            this.minimizeButton1.ImageParentHover = null;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(360, 7);
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = DraroTix.Properties.Resources.connect_rest;
            this.pictureBox1.Location = new System.Drawing.Point(74, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(230, 277);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseMove);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.PictureBox1_MouseLeave);
            // 
            // logoBox
            // 
            this.logoBox.BackColor = System.Drawing.Color.Transparent;
            this.logoBox.Image = DraroTix.Properties.Resources.cytelio_logo_green;
            this.logoBox.Location = new System.Drawing.Point(130, 20);
            this.logoBox.Name = "logoBox";
            this.logoBox.Size = new System.Drawing.Size(119, 44);
            this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoBox.TabIndex = 10;
            this.logoBox.TabStop = false;
            // 
            // ConnectDisconnectDelayTimer
            // 
            this.ConnectDisconnectDelayTimer.Interval = 1000;
            this.ConnectDisconnectDelayTimer.Tick += new System.EventHandler(this.ConnectDisconnectDelayTimer_Tick);
            // 
            // panelAlwaysOnAndTrustedNetwork
            // 
            this.panelAlwaysOnAndTrustedNetwork.BackColor = System.Drawing.Color.LightGray;
            this.panelAlwaysOnAndTrustedNetwork.Location = new System.Drawing.Point(15, 550);
            this.panelAlwaysOnAndTrustedNetwork.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.panelAlwaysOnAndTrustedNetwork.Name = "panelAlwaysOnAndTrustedNetwork";
            this.panelAlwaysOnAndTrustedNetwork.Size = new System.Drawing.Size(345, 49);
            this.panelAlwaysOnAndTrustedNetwork.TabIndex = 9;
            // 
            // lockNeverOff
            // 
            this.lockNeverOff.BackColor = System.Drawing.Color.LightGray;
            this.lockNeverOff.Image = DraroTix.Properties.Resources.Lock_LM;
            this.lockNeverOff.Location = new System.Drawing.Point(64, 554);
            this.lockNeverOff.Margin = new System.Windows.Forms.Padding(2);
            this.lockNeverOff.Name = "lockNeverOff";
            this.lockNeverOff.Size = new System.Drawing.Size(22, 24);
            this.lockNeverOff.TabIndex = 8;
            this.lockNeverOff.TabStop = false;
            // 
            // labelNeverOff1
            // 
            this.labelNeverOff1.BackColor = System.Drawing.Color.LightGray;
            this.labelNeverOff1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelNeverOff1.Location = new System.Drawing.Point(15, 554);
            this.labelNeverOff1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelNeverOff1.Name = "labelNeverOff1";
            this.labelNeverOff1.Size = new System.Drawing.Size(345, 20);
            this.labelNeverOff1.TabIndex = 7;
            this.labelNeverOff1.Text = "Always-On is enabled";
            this.labelNeverOff1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNeverOff2
            // 
            this.labelNeverOff2.BackColor = System.Drawing.Color.LightGray;
            this.labelNeverOff2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelNeverOff2.Location = new System.Drawing.Point(15, 578);
            this.labelNeverOff2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelNeverOff2.Name = "labelNeverOff2";
            this.labelNeverOff2.Size = new System.Drawing.Size(345, 20);
            this.labelNeverOff2.TabIndex = 6;
            this.labelNeverOff2.Text = "Per your organization’s security policy";
            this.labelNeverOff2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAlwaysOnTrustedNetwork1
            // 
            this.labelAlwaysOnTrustedNetwork1.BackColor = System.Drawing.Color.LightGray;
            this.labelAlwaysOnTrustedNetwork1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelAlwaysOnTrustedNetwork1.Location = new System.Drawing.Point(38, 554);
            this.labelAlwaysOnTrustedNetwork1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelAlwaysOnTrustedNetwork1.Name = "labelAlwaysOnTrustedNetwork1";
            this.labelAlwaysOnTrustedNetwork1.Size = new System.Drawing.Size(322, 20);
            this.labelAlwaysOnTrustedNetwork1.TabIndex = 7;
            this.labelAlwaysOnTrustedNetwork1.Text = DraroTix.Properties.Resources.always_on_for_trusted_network;
            this.labelAlwaysOnTrustedNetwork1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAlwaysOnTrustedNetwork2
            // 
            this.labelAlwaysOnTrustedNetwork2.BackColor = System.Drawing.Color.LightGray;
            this.labelAlwaysOnTrustedNetwork2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAlwaysOnTrustedNetwork2.Location = new System.Drawing.Point(15, 578);
            this.labelAlwaysOnTrustedNetwork2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelAlwaysOnTrustedNetwork2.Name = "labelAlwaysOnTrustedNetwork2";
            this.labelAlwaysOnTrustedNetwork2.Size = new System.Drawing.Size(345, 20);
            this.labelAlwaysOnTrustedNetwork2.TabIndex = 6;
            this.labelAlwaysOnTrustedNetwork2.Text = DraroTix.Properties.Resources.trusted_network;
            this.labelAlwaysOnTrustedNetwork2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lockAlwaysOnTrustedNetwork
            // 
            this.lockAlwaysOnTrustedNetwork.BackColor = System.Drawing.Color.LightGray;
            this.lockAlwaysOnTrustedNetwork.Image = DraroTix.Properties.Resources.Lock_LM;
            this.lockAlwaysOnTrustedNetwork.Location = new System.Drawing.Point(64, 554);
            this.lockAlwaysOnTrustedNetwork.Margin = new System.Windows.Forms.Padding(2);
            this.lockAlwaysOnTrustedNetwork.Name = "lockAlwaysOnTrustedNetwork";
            this.lockAlwaysOnTrustedNetwork.Size = new System.Drawing.Size(22, 24);
            this.lockAlwaysOnTrustedNetwork.TabStop = false;
            // 
            // labelTrustedNetwork
            // 
            this.labelTrustedNetwork.BackColor = System.Drawing.Color.LightGray;
            this.labelTrustedNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTrustedNetwork.Location = new System.Drawing.Point(15, 554);
            this.labelTrustedNetwork.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelTrustedNetwork.Name = "labelTrustedNetwork";
            this.labelTrustedNetwork.Size = new System.Drawing.Size(345, 49);
            this.labelTrustedNetwork.TabIndex = 7;
            this.labelTrustedNetwork.Text = DraroTix.Properties.Resources.trusted_network;
            this.labelTrustedNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSessionExpire
            // 
            this.panelSessionExpire.BackColor = System.Drawing.Color.FromArgb(255, 244, 206);
            this.panelSessionExpire.Location = new System.Drawing.Point(15, 607);
            this.panelSessionExpire.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.panelSessionExpire.Name = "panelSessionExpire";
            this.panelSessionExpire.Size = new System.Drawing.Size(345, 32);
            this.panelSessionExpire.TabIndex = 5;
            // 
            // infoSessionExpire
            // 
            this.infoSessionExpire.BackColor = System.Drawing.Color.FromArgb(255, 244, 206);
            this.infoSessionExpire.Image = DraroTix.Properties.Resources.orange_info;
            this.infoSessionExpire.Location = new System.Drawing.Point(19, 611);
            this.infoSessionExpire.Margin = new System.Windows.Forms.Padding(2);
            this.infoSessionExpire.Name = "infoSessionExpire";
            this.infoSessionExpire.Size = new System.Drawing.Size(26, 28);
            this.infoSessionExpire.TabIndex = 1;
            this.infoSessionExpire.TabStop = false;
            // 
            // labelSessionExpire
            // 
            this.labelSessionExpire.BackColor = System.Drawing.Color.FromArgb(255, 244, 206);
            this.labelSessionExpire.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSessionExpire.Location = new System.Drawing.Point(45, 613);
            this.labelSessionExpire.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSessionExpire.Name = "labelSessionExpire";
            this.labelSessionExpire.Size = new System.Drawing.Size(225, 20);
            this.labelSessionExpire.TabIndex = 4;
            this.labelSessionExpire.Text = "This session expires in";
            this.labelSessionExpire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSessionTime
            // 
            this.labelSessionTime.BackColor = System.Drawing.Color.FromArgb(255, 244, 206);
            this.labelSessionTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSessionTime.ForeColor = System.Drawing.Color.FromArgb(235, 87, 87);
            this.labelSessionTime.Location = new System.Drawing.Point(202, 613);
            this.labelSessionTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSessionTime.Name = "labelSessionTime";
            this.labelSessionTime.Size = new System.Drawing.Size(68, 20);
            this.labelSessionTime.TabIndex = 3;
            this.labelSessionTime.Text = "59 Mins";
            this.labelSessionTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSessionExpire
            // 
            this.btnSessionExpire.BackColor = System.Drawing.Color.FromArgb(233, 80, 31);
            this.btnSessionExpire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSessionExpire.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSessionExpire.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSessionExpire.Location = new System.Drawing.Point(274, 609);
            this.btnSessionExpire.Margin = new System.Windows.Forms.Padding(2);
            this.btnSessionExpire.Name = "btnSessionExpire";
            this.btnSessionExpire.Size = new System.Drawing.Size(82, 28);
            this.btnSessionExpire.TabIndex = 2;
            this.btnSessionExpire.Text = "Authenticate";
            this.btnSessionExpire.UseVisualStyleBackColor = false;
            this.btnSessionExpire.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnAuthenticateClick);
            // 
            // SessionWillExpireTimer
            // 
            this.SessionWillExpireTimer.Interval = 1000;
            this.SessionWillExpireTimer.Tick += new System.EventHandler(this.SessionWillExpireTimer_Tick);
            // 
            // protectionBanner
            // 
            this.protectionBanner.BackColor = DraroTix.Controls.CytelioColors.UserInfoBackColor;
            this.protectionBanner.Location = new System.Drawing.Point(15, 569);
            this.protectionBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.protectionBanner.SetProtectionStatus(DraroTix.Controls.EppBanner.ProtectionStatus.NoServiceCommunication);
            this.protectionBanner.Click += new System.EventHandler(this.btnScanClick);
            // 
            // userInfoBanner
            // 
            this.userInfoBanner.BackColor = DraroTix.Controls.CytelioColors.UserInfoBackColor;
            this.userInfoBanner.Location = new System.Drawing.Point(15, 552);
            this.userInfoBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            // 
            // vdiSessionsInfoBanner
            // 
            this.vdiSessionsInfoBanner.BackColor = DraroTix.Controls.CytelioColors.UserInfoBackColor;
            this.vdiSessionsInfoBanner.Location = new System.Drawing.Point(15, 552);
            this.vdiSessionsInfoBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            // 
            // sessionExpiresBanner
            // 
            this.sessionExpiresBanner.BackColor = DraroTix.Controls.CytelioColors.SessionExpiresBannerColor;
            this.sessionExpiresBanner.Location = new System.Drawing.Point(15, 472);
            this.sessionExpiresBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.sessionExpiresBanner.Click += new System.EventHandler(this.btnAuthenticateClick);
            // 
            // errorBanner
            // 
            this.errorBanner.Location = new System.Drawing.Point(15, 472);
            this.errorBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            // 
            // wifiWarningBanner
            // 
            this.wifiWarningBanner.Location = new System.Drawing.Point(15, 472);
            this.wifiWarningBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            // 
            // captivePortalBanner
            // 
            this.captivePortalBanner.Location = new System.Drawing.Point(15, 472);
            this.captivePortalBanner.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            // 
            // privateAccessBanner
            // 
            this.privateAccessBanner.SetData2(DraroTix.Properties.Resources.secured_private_access, DraroTix.Properties.Resources.secured_private_access_icon, DraroTix.Properties.Resources.private_access_warning, DraroTix.Properties.Resources.private_access_disabled);
            this.privateAccessBanner.Location = new System.Drawing.Point(15, 466);
            // 
            // internetAccessBanner
            // 
            this.internetAccessBanner.SetData(DraroTix.Properties.Resources.secured_internet_access, DraroTix.Properties.Resources.secured_internet_access_icon);
            this.internetAccessBanner.Location = new System.Drawing.Point(15, 506);
            this.internetAccessBanner.ToggleButtonChecked = true;
            this.internetAccessBanner.ToggleButtonEnabled = false;
            // 
            // userInfoSlimBanner
            // 
            this.userInfoSlimBanner.SetData(DraroTix.Properties.Resources.secured_internet_access, DraroTix.Properties.Resources.user_info_banner_icon);
            this.userInfoSlimBanner.Location = new System.Drawing.Point(15, 519);
            // 
            // eppToolTip
            // 
            this.eppToolTip.AutoPopDelay = 10000;
            this.eppToolTip.InitialDelay = 100;
            this.eppToolTip.ReshowDelay = 500;
            // 
            // ConnectPanel
            // 
            if (DraroTix.Model.AccountsManager.Instance.isVdiMode())
            {
                this.Controls.Add(this.vdiModeOfficeNetworkLabel);
                this.Controls.Add(this.multiSessionEnabledLabel);
                this.vdiSessionsInfoBanner.Hide();
                this.Controls.Add(this.vdiSessionsInfoBanner);
            }
            else
            {
                this.Controls.Add(this.internetAccessBanner);
                this.Controls.Add(this.privateAccessBanner);
                this.Controls.Add(this.userInfoBanner);
            }
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.logoBox);
            this.Controls.Add(this.sessionExpiresBanner);
            this.Controls.Add(this.errorBanner);
            this.Controls.Add(this.wifiWarningBanner);
            this.Controls.Add(this.captivePortalBanner);
            this.Controls.Add(this.redAccessBanner);
            this.Controls.Add(this.protectionBanner);
            this.Controls.Add(this.userInfoSlimBanner);
            this.Controls.Add(this.labelAlwaysOnPolicyEnabled);
            this.Name = "ConnectPanel";
            this.Size = new System.Drawing.Size(380, 650);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockNeverOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoSessionExpire)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox logoBox;
        private DraroTix.Controls.GradientPanel gradientPanel1;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelSubTitle;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Label labelAccount;
        private System.Windows.Forms.Label labelPoPname;
        private System.Windows.Forms.Timer ConnectDisconnectDelayTimer;
        private System.Windows.Forms.Label labelNeverOff1;
        private System.Windows.Forms.Label labelNeverOff2;
        private System.Windows.Forms.Panel panelAlwaysOnAndTrustedNetwork;
        private System.Windows.Forms.PictureBox lockNeverOff;
        private System.Windows.Forms.Label labelAlwaysOnTrustedNetwork1;
        private System.Windows.Forms.Label labelAlwaysOnTrustedNetwork2;
        private System.Windows.Forms.PictureBox lockAlwaysOnTrustedNetwork;
        private System.Windows.Forms.Label labelTrustedNetwork;
        private System.Windows.Forms.Label labelAlwaysOnPolicyEnabled;
        private System.Windows.Forms.Label multiSessionEnabledLabel;
        private System.Windows.Forms.Label vdiModeOfficeNetworkLabel;
        private System.Windows.Forms.Label labelSessionTime;
        private System.Windows.Forms.Label labelSessionExpire;
        private System.Windows.Forms.Panel panelSessionExpire;
        private System.Windows.Forms.Button btnSessionExpire;
        private System.Windows.Forms.PictureBox infoSessionExpire;
        private System.Windows.Forms.Timer SessionWillExpireTimer;
        private DraroTix.Controls.UserInfoBanner userInfoBanner;
        private DraroTix.Controls.UserInfoBanner vdiSessionsInfoBanner;
        private DraroTix.Controls.SessionExpiresBanner sessionExpiresBanner;
        private DraroTix.Controls.ErrorBanner errorBanner;
        private DraroTix.Controls.WifiBanner wifiWarningBanner;
        private DraroTix.Controls.WifiBanner captivePortalBanner;
        private DraroTix.Controls.ToggleBanner privateAccessBanner;
        private DraroTix.Controls.ToggleBanner internetAccessBanner;
        private DraroTix.Controls.RedBanner redAccessBanner;
        private DraroTix.Controls.EppBanner protectionBanner;
        private DraroTix.Controls.GeneralPurposeBanner userInfoSlimBanner;
        private System.Windows.Forms.ToolTip eppToolTip;
    }
}
