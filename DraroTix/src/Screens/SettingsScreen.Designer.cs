namespace DraroTix.Screens
{
    partial class SettingsScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsScreen));
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.titleSupport = new System.Windows.Forms.Label();
            this.textBoxSupport = new MultilineLabel();
            this.btnContactSupport = new DraroTix.Controls.Buttons.CTA_LinkButton();
            this.buttonConnectAtBoot = new DraroTix.Controls.Buttons.CheckButton();
            this.labelConnectAtStartup = new DraroTix.Controls.SelectableLabel();
            this.buttonStartMinimized = new DraroTix.Controls.Buttons.CheckButton();
            this.labelOfficeMode = new DraroTix.Controls.SelectableLabel();
            this.buttonLabelOfficeMode = new DraroTix.Controls.Buttons.CheckButton();
            this.labelStartMinimized = new DraroTix.Controls.SelectableLabel();
            this.labelSplitTunnelConfiguration = new System.Windows.Forms.Label();
            this.labelEnableSplitTunnel = new DraroTix.Controls.SelectableLabel();
            this.checkButtonSplitTunnelEnabled = new DraroTix.Controls.Buttons.CheckButton();
            this.btnUPLOAD = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.uploadedFileNameLabel = new System.Windows.Forms.Label();
            this.labelExternalBrowser = new DraroTix.Controls.SelectableLabel();
            this.buttonExternalBrowser = new DraroTix.Controls.Buttons.CheckButton();
            this.labelCollectEventLog = new DraroTix.Controls.SelectableLabel();
            this.buttonCollectEventLog = new DraroTix.Controls.Buttons.CheckButton();
            this.buttonSupportAssist = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.supportAssistTimeout = new System.Windows.Forms.Label();
            this.btnClearCookies = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.buttonUploadEppLogs = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.labelUploadEppLogs = new MultilineLabel();
            this.panelLine = new System.Windows.Forms.Panel();
            this.panelLine1 = new System.Windows.Forms.Panel();
            this.labelAntiTamperPincode = new System.Windows.Forms.Label();
            this.textboxAtPin = new System.Windows.Forms.TextBox();
            this.buttonAtPin = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.antiTamperTooltip = new System.Windows.Forms.ToolTip();
            this.labelAntiTamperAdditionalInfo = new System.Windows.Forms.Label();
            this.atQuestionMark = new System.Windows.Forms.PictureBox();
            this.atAdditionalInfoImage = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(237, 238, 240);
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(600, 26);
            this.gradientPanel1.TabIndex = 0;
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
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelTitle.Location = new System.Drawing.Point(35, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(175, 30);
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Settings";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleSupport
            // 
            this.titleSupport.BackColor = System.Drawing.Color.Transparent;
            this.titleSupport.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.titleSupport.Location = new System.Drawing.Point(40, 464);
            this.titleSupport.Name = "titleSupport";
            this.titleSupport.Size = new System.Drawing.Size(175, 30);
            this.titleSupport.TabIndex = 16;
            this.titleSupport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.titleSupport.Text = "Support";
            this.titleSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSupport
            // 
            this.textBoxSupport.BackColor = System.Drawing.Color.White;
            this.textBoxSupport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSupport.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBoxSupport.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.textBoxSupport.Location = new System.Drawing.Point(43, 498);
            this.textBoxSupport.Multiline = true;
            this.textBoxSupport.Name = "textBoxSupport";
            this.textBoxSupport.NextControl = null;
            this.textBoxSupport.ReadOnly = true;
            this.textBoxSupport.Selectable = false;
            this.textBoxSupport.Size = new System.Drawing.Size(263, 27);
            this.textBoxSupport.TabIndex = 17;
            this.textBoxSupport.TabStop = false;
            this.textBoxSupport.Text = "Having troubles?";
            // 
            // btnContactSupport
            // 
            this.btnContactSupport.BackColor = System.Drawing.Color.Transparent;
            this.btnContactSupport.ButtonFont = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnContactSupport.ButtonFontHover = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
            this.btnContactSupport.ButtonForeColor = System.Drawing.Color.FromArgb(0, 129, 165);
            this.btnContactSupport.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(0, 129, 165);
            this.btnContactSupport.LabelText = "Contact Support";
            this.btnContactSupport.Location = new System.Drawing.Point(158, 490);
            this.btnContactSupport.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnContactSupport.Name = "btnContactSupport";
            this.btnContactSupport.Size = new System.Drawing.Size(189, 36);
            this.btnContactSupport.TabIndex = 18;
            this.btnContactSupport.Click += new System.EventHandler(this.btnContactSupport_Click);
            // 
            // buttonConnectAtBoot
            // 
            this.buttonConnectAtBoot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SettingsPanel_buttonConnectAtBoot.BackgroundImage")));
            this.buttonConnectAtBoot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonConnectAtBoot.Checked = false;
            this.buttonConnectAtBoot.FlatAppearance.BorderSize = 0;
            this.buttonConnectAtBoot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnectAtBoot.Label = this.labelConnectAtStartup;
            this.buttonConnectAtBoot.Location = new System.Drawing.Point(322, 89);
            this.buttonConnectAtBoot.Name = "SettingsPanel_buttonConnectAtBoot";
            this.buttonConnectAtBoot.Size = new System.Drawing.Size(18, 18);
            this.buttonConnectAtBoot.TabIndex = 4;
            this.buttonConnectAtBoot.UseVisualStyleBackColor = true;
            this.buttonConnectAtBoot.Click += new System.EventHandler(this.SettingsPanel_buttonConnectAtBoot_Click);
            // 
            // labelConnectAtStartup
            // 
            this.labelConnectAtStartup.AutoSize = true;
            this.labelConnectAtStartup.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelConnectAtStartup.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelConnectAtStartup.Location = new System.Drawing.Point(41, 89);
            this.labelConnectAtStartup.Name = "labelConnectAtStartup";
            this.labelConnectAtStartup.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelConnectAtStartup.Selected = false;
            this.labelConnectAtStartup.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelConnectAtStartup.Size = new System.Drawing.Size(124, 17);
            this.labelConnectAtStartup.TabIndex = 3;
            this.labelConnectAtStartup.Text = "Connect at startup";
            // 
            // buttonStartMinimized
            // 
            this.buttonStartMinimized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SettingsPanel_buttonStartMinimized.BackgroundImage")));
            this.buttonStartMinimized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonStartMinimized.Checked = false;
            this.buttonStartMinimized.FlatAppearance.BorderSize = 0;
            this.buttonStartMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStartMinimized.Label = this.labelStartMinimized;
            this.buttonStartMinimized.Location = new System.Drawing.Point(322, 127);
            this.buttonStartMinimized.Name = "SettingsPanel_buttonStartMinimized";
            this.buttonStartMinimized.Size = new System.Drawing.Size(18, 18);
            this.buttonStartMinimized.TabIndex = 6;
            this.buttonStartMinimized.UseVisualStyleBackColor = true;
            this.buttonStartMinimized.Click += new System.EventHandler(this.SettingsPanel_buttonStartMinimized_Click);
            // 
            // labelStartMinimized
            // 
            this.labelStartMinimized.AutoSize = true;
            this.labelStartMinimized.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelStartMinimized.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelStartMinimized.Location = new System.Drawing.Point(41, 127);
            this.labelStartMinimized.Name = "labelSatrtMinimized";
            this.labelStartMinimized.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelStartMinimized.Selected = false;
            this.labelStartMinimized.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelStartMinimized.Size = new System.Drawing.Size(104, 17);
            this.labelStartMinimized.TabIndex = 5;
            this.labelStartMinimized.Text = "Start Minimized";
            // 
            // labelSplitTunnelConfiguration
            // 
            this.labelSplitTunnelConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.labelSplitTunnelConfiguration.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelSplitTunnelConfiguration.Location = new System.Drawing.Point(40, 310);
            this.labelSplitTunnelConfiguration.Name = "labelSplitTunnelConfiguration";
            this.labelSplitTunnelConfiguration.Size = new System.Drawing.Size(301, 30);
            this.labelSplitTunnelConfiguration.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelSplitTunnelConfiguration.TabIndex = 12;
            this.labelSplitTunnelConfiguration.Text = "Split tunnel";
            this.labelSplitTunnelConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEnableSplitTunnel
            // 
            this.labelEnableSplitTunnel.AutoSize = true;
            this.labelEnableSplitTunnel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelEnableSplitTunnel.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelEnableSplitTunnel.Location = new System.Drawing.Point(40, 342);
            this.labelEnableSplitTunnel.Name = "labelEnableSplitTunnel";
            this.labelEnableSplitTunnel.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelEnableSplitTunnel.Selected = false;
            this.labelEnableSplitTunnel.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelEnableSplitTunnel.Size = new System.Drawing.Size(124, 17);
            this.labelEnableSplitTunnel.TabIndex = 14;
            this.labelEnableSplitTunnel.Text = "Enable split tunnel";
            // 
            // checkButtonSplitTunnelEnabled
            // 
            this.checkButtonSplitTunnelEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SettingsPanel_cytelioCheckButtonSplitTunnelEnabled.BackgroundImage")));
            this.checkButtonSplitTunnelEnabled.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkButtonSplitTunnelEnabled.Checked = false;
            this.checkButtonSplitTunnelEnabled.FlatAppearance.BorderSize = 0;
            this.checkButtonSplitTunnelEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkButtonSplitTunnelEnabled.Label = this.labelEnableSplitTunnel;
            this.checkButtonSplitTunnelEnabled.Location = new System.Drawing.Point(322, 342);
            this.checkButtonSplitTunnelEnabled.Name = "SettingsPanel_cytelioCheckButtonSplitTunnelEnabled";
            this.checkButtonSplitTunnelEnabled.Size = new System.Drawing.Size(18, 18);
            this.checkButtonSplitTunnelEnabled.TabIndex = 15;
            this.checkButtonSplitTunnelEnabled.UseVisualStyleBackColor = true;
            this.checkButtonSplitTunnelEnabled.Click += new System.EventHandler(this.SettingsPanel_cytelioCheckButtonSplitTunnelEnabled_Click);
            // 
            // btnUPLOAD
            // 
            this.btnUPLOAD.BackColor = System.Drawing.Color.Transparent;
            this.btnUPLOAD.ButtonForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.btnUPLOAD.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(56, 154, 123);
            this.btnUPLOAD.LabelText = "Upload File";
            this.btnUPLOAD.Location = new System.Drawing.Point(41, 374);
            this.btnUPLOAD.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnUPLOAD.Name = "btnUPLOAD";
            this.btnUPLOAD.Size = new System.Drawing.Size(132, 39);
            this.btnUPLOAD.TabIndex = 13;
            this.btnUPLOAD.Click += new System.EventHandler(this.btnUPLOAD_Click);
            // 
            // uploadedFileNameLabel
            // 
            this.uploadedFileNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.uploadedFileNameLabel.ForeColor = System.Drawing.Color.Gray;
            this.uploadedFileNameLabel.Location = new System.Drawing.Point(40, 403);
            this.uploadedFileNameLabel.Name = "uploadedFileName";
            this.uploadedFileNameLabel.Size = new System.Drawing.Size(250, 40);
            this.uploadedFileNameLabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.uploadedFileNameLabel.TabIndex = 2;
            this.uploadedFileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOfficeMode
            // 
            this.labelOfficeMode.AutoSize = true;
            this.labelOfficeMode.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelOfficeMode.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelOfficeMode.Location = new System.Drawing.Point(41, 165);
            this.labelOfficeMode.Name = "labelOfficeMode";
            this.labelOfficeMode.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelOfficeMode.Selected = false;
            this.labelOfficeMode.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelOfficeMode.Size = new System.Drawing.Size(223, 17);
            this.labelOfficeMode.TabIndex = 7;
            this.labelOfficeMode.Text = DraroTix.Properties.Resources.office_mode;
            // 
            // labelExternalBrowser
            // 
            this.labelExternalBrowser.AutoSize = true;
            this.labelExternalBrowser.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelExternalBrowser.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelExternalBrowser.Location = new System.Drawing.Point(41, 203);
            this.labelExternalBrowser.Name = "labelExternalBrowser";
            this.labelExternalBrowser.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelExternalBrowser.Selected = false;
            this.labelExternalBrowser.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelExternalBrowser.Size = new System.Drawing.Size(223, 17);
            this.labelExternalBrowser.TabIndex = 9;
            this.labelExternalBrowser.Text = "Authenticate with external browser";
            // 
            // labelCollectEventLog
            // 
            this.labelCollectEventLog.AutoSize = true;
            this.labelCollectEventLog.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelCollectEventLog.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelCollectEventLog.Location = new System.Drawing.Point(41, 241);
            this.labelCollectEventLog.Name = "labelCollectEventLog";
            this.labelCollectEventLog.NotSelectedText = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelCollectEventLog.Selected = false;
            this.labelCollectEventLog.SelectedText = System.Drawing.Color.FromArgb(21, 136, 100);
            this.labelCollectEventLog.Size = new System.Drawing.Size(223, 17);
            this.labelCollectEventLog.TabIndex = 10;
            this.labelCollectEventLog.Text = DraroTix.Properties.Resources.collect_event_logs;
            // 
            // buttonLabelOfficeMode
            // 
            this.buttonLabelOfficeMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonLabelOfficeMode.Checked = false;
            this.buttonLabelOfficeMode.FlatAppearance.BorderSize = 0;
            this.buttonLabelOfficeMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLabelOfficeMode.Label = this.labelOfficeMode;
            this.buttonLabelOfficeMode.Location = new System.Drawing.Point(322, 165);
            this.buttonLabelOfficeMode.Name = "buttonLabelOfficeMode";
            this.buttonLabelOfficeMode.Size = new System.Drawing.Size(18, 18);
            this.buttonLabelOfficeMode.TabIndex = 8;
            this.buttonLabelOfficeMode.UseVisualStyleBackColor = true;
            this.buttonLabelOfficeMode.Click += new System.EventHandler(this.SettingsPanel_buttonLabelOfficeMode_Click);
            // 
            // buttonExternalBrowser
            // 
            this.buttonExternalBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonExternalBrowser.BackgroundImage")));
            this.buttonExternalBrowser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonExternalBrowser.Checked = false;
            this.buttonExternalBrowser.FlatAppearance.BorderSize = 0;
            this.buttonExternalBrowser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExternalBrowser.Label = this.labelExternalBrowser;
            this.buttonExternalBrowser.Location = new System.Drawing.Point(322, 203);
            this.buttonExternalBrowser.Name = "buttonExternalBrowser";
            this.buttonExternalBrowser.Size = new System.Drawing.Size(18, 18);
            this.buttonExternalBrowser.TabIndex = 11;
            this.buttonExternalBrowser.UseVisualStyleBackColor = true;
            this.buttonExternalBrowser.Click += new System.EventHandler(this.buttonExternalBrowser_Click);
            // 
            // buttonCollectEventLog
            // 
            this.buttonCollectEventLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCollectEventLog.Checked = false;
            this.buttonCollectEventLog.FlatAppearance.BorderSize = 0;
            this.buttonCollectEventLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCollectEventLog.Label = this.labelCollectEventLog;
            this.buttonCollectEventLog.Location = new System.Drawing.Point(322, 241);
            this.buttonCollectEventLog.Name = "buttonCollectEventLog";
            this.buttonCollectEventLog.Size = new System.Drawing.Size(18, 18);
            this.buttonCollectEventLog.TabIndex = 11;
            this.buttonCollectEventLog.UseVisualStyleBackColor = true;
            this.buttonCollectEventLog.Click += new System.EventHandler(this.buttonCollectEventLog_Click);
            // 
            // buttonSupportAssist
            // 
            this.buttonSupportAssist.BackColor = System.Drawing.Color.Transparent;
            this.buttonSupportAssist.ButtonForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.buttonSupportAssist.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(56, 154, 123);
            this.buttonSupportAssist.LabelText = DraroTix.Properties.Resources.support_assist_button_text_idle;
            this.buttonSupportAssist.Location = new System.Drawing.Point(41, 577);
            this.buttonSupportAssist.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonSupportAssist.Name = "buttonSupportAssist";
            this.buttonSupportAssist.Size = new System.Drawing.Size(132, 39);
            this.buttonSupportAssist.TabIndex = 19;
            this.buttonSupportAssist.Click += new System.EventHandler(this.btnSupportAssist_Click);
            this.buttonSupportAssist.MouseLeave += new System.EventHandler(this.btnSupportAssist_MouseLeave);
            this.buttonSupportAssist.MouseHover += new System.EventHandler(this.btnSupportAssist_MouseHover);
            // 
            // supportAssistTimeout
            // 
            this.supportAssistTimeout.BackColor = System.Drawing.Color.White;
            this.supportAssistTimeout.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.supportAssistTimeout.ForeColor = System.Drawing.Color.Red;
            this.supportAssistTimeout.Location = new System.Drawing.Point(49, 618);
            this.supportAssistTimeout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.supportAssistTimeout.Name = "supportAssistTimeout";
            this.supportAssistTimeout.Size = new System.Drawing.Size(263, 47);
            this.supportAssistTimeout.TabIndex = 21;
            this.supportAssistTimeout.Visible = false;
            // 
            // btnClearCookies
            // 
            this.btnClearCookies.BackColor = System.Drawing.Color.Transparent;
            this.btnClearCookies.ButtonForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.btnClearCookies.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(56, 154, 123);
            this.btnClearCookies.LabelText = "Clear Cookies";
            this.btnClearCookies.Location = new System.Drawing.Point(188, 577);
            this.btnClearCookies.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnClearCookies.Name = "btnClearCookies";
            this.btnClearCookies.Size = new System.Drawing.Size(132, 39);
            this.btnClearCookies.TabIndex = 22;
            this.btnClearCookies.Click += new System.EventHandler(this.btnClearCookies_Click);
            // 
            // buttonUploadEppLogs
            // 
            this.buttonUploadEppLogs.BackColor = System.Drawing.Color.Transparent;
            this.buttonUploadEppLogs.ButtonForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.buttonUploadEppLogs.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(56, 154, 123);
            this.buttonUploadEppLogs.LabelText = "Send EPP Logs";
            this.buttonUploadEppLogs.Location = new System.Drawing.Point(41, 527);
            this.buttonUploadEppLogs.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonUploadEppLogs.Name = "buttonUploadEppLogs";
            this.buttonUploadEppLogs.Size = new System.Drawing.Size(132, 39);
            this.buttonUploadEppLogs.TabIndex = 23;
            this.buttonUploadEppLogs.Click += new System.EventHandler(this.buttonUploadEppLogs_Click);
            this.buttonUploadEppLogs.Visible = false;
            // 
            // labelUploadEppLogs
            // 
            this.labelUploadEppLogs.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelUploadEppLogs.Location = new System.Drawing.Point(200, 525);
            this.labelUploadEppLogs.Name = "labelUploadEppLogs";
            this.labelUploadEppLogs.Size = new System.Drawing.Size(151, 45);
            this.labelUploadEppLogs.Visible = true;
            this.labelUploadEppLogs.Text = "";
            this.labelUploadEppLogs.Selectable = true;
            this.labelUploadEppLogs.TabIndex = 24;
            this.labelUploadEppLogs.BackColor = System.Drawing.Color.White;
            this.labelUploadEppLogs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelUploadEppLogs.ForeColor = System.Drawing.Color.FromArgb(10, 24, 51);
            this.labelUploadEppLogs.NextControl = null;
            this.labelUploadEppLogs.ReadOnly = true;
            this.labelUploadEppLogs.Visible = false;
            // 
            // panelLine
            // 
            this.panelLine.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.panelLine.Name = "panelLine";
            this.panelLine.Size = new System.Drawing.Size(303, 1);
            this.panelLine.Location = new System.Drawing.Point(35, 240);
            // 
            // labelAntiTamperPincode
            // 
            this.labelAntiTamperPincode.AutoSize = true;
            this.labelAntiTamperPincode.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAntiTamperPincode.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelAntiTamperPincode.Location = new System.Drawing.Point(41, 255);
            this.labelAntiTamperPincode.Name = "labelAntiTamperPincode";
            this.labelAntiTamperPincode.Size = new System.Drawing.Size(223, 17);
            this.labelAntiTamperPincode.Text = "Anti-Tamper Bypass";
            // 
            // textboxAtPin
            // 
            this.textboxAtPin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textboxAtPin.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textboxAtPin.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.textboxAtPin.Location = new System.Drawing.Point(207, 252);
            this.textboxAtPin.MaxLength = 6;
            this.textboxAtPin.Multiline = false;
            this.textboxAtPin.Name = "textboxAtPin";
            this.textboxAtPin.Size = new System.Drawing.Size(60, 20);
            this.textboxAtPin.TextChanged += new System.EventHandler(this.TextboxAtPin_TextChanged);
            this.textboxAtPin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxAtPin_KeyDown);
            // 
            // buttonAtPin
            // 
            this.buttonAtPin.BackColor = System.Drawing.Color.Transparent;
            this.buttonAtPin.ButtonForeColor = System.Drawing.Color.FromArgb(21, 136, 100);
            this.buttonAtPin.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(56, 154, 123);
            this.buttonAtPin.LabelText = "Submit";
            this.buttonAtPin.Location = new System.Drawing.Point(275, 252);
            this.buttonAtPin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonAtPin.Name = "buttonAtPin";
            this.buttonAtPin.Size = new System.Drawing.Size(75, 27);
            this.buttonAtPin.Click += new System.EventHandler(this.ButtonAtPin_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(303, 1);
            this.panelLine1.Location = new System.Drawing.Point(35, 305);
            // 
            // antiTamperTooltip
            // 
            this.antiTamperTooltip.AutoPopDelay = 10000;
            this.antiTamperTooltip.InitialDelay = 100;
            this.antiTamperTooltip.ReshowDelay = 500;
            // 
            // labelAntiTamperAdditionalInfo
            // 
            this.labelAntiTamperAdditionalInfo.AutoSize = true;
            this.labelAntiTamperAdditionalInfo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAntiTamperAdditionalInfo.ForeColor = System.Drawing.Color.FromArgb(108, 116, 133);
            this.labelAntiTamperAdditionalInfo.Location = new System.Drawing.Point(200, 283);
            this.labelAntiTamperAdditionalInfo.Name = "labelAntiTamperAdditionalInfo";
            this.labelAntiTamperAdditionalInfo.Size = new System.Drawing.Size(223, 17);
            this.labelAntiTamperAdditionalInfo.Text = "00:00:00";
            // 
            // atQuestionMark
            // 
            this.atQuestionMark.AutoSize = false;
            this.atQuestionMark.Location = new System.Drawing.Point(177, 255);
            this.atQuestionMark.Name = "atQuestionMark";
            this.atQuestionMark.Size = new System.Drawing.Size(20, 20);
            this.atQuestionMark.Image = DraroTix.Properties.Resources.question_mark_sym;
            this.atQuestionMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // atAdditionalInfoImage
            // 
            this.atAdditionalInfoImage.AutoSize = false;
            this.atAdditionalInfoImage.Location = new System.Drawing.Point(177, 283);
            this.atAdditionalInfoImage.Name = "atAdditionalInfoImage";
            this.atAdditionalInfoImage.Size = new System.Drawing.Size(20, 20);
            this.atAdditionalInfoImage.Image = DraroTix.Properties.Resources.circular_v_sym;
            this.atAdditionalInfoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // SettingsScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSupportAssist);
            this.Controls.Add(this.supportAssistTimeout);
            this.Controls.Add(this.btnUPLOAD);
            this.Controls.Add(this.checkButtonSplitTunnelEnabled);
            this.Controls.Add(this.labelEnableSplitTunnel);
            this.Controls.Add(this.labelSplitTunnelConfiguration);
            this.Controls.Add(this.labelStartMinimized);
            this.Controls.Add(this.buttonStartMinimized);
            this.Controls.Add(this.labelConnectAtStartup);
            this.Controls.Add(this.buttonConnectAtBoot);
            this.Controls.Add(this.btnContactSupport);
            this.Controls.Add(this.textBoxSupport);
            this.Controls.Add(this.titleSupport);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.uploadedFileNameLabel);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.labelOfficeMode);
            this.Controls.Add(this.buttonLabelOfficeMode);
            this.Controls.Add(this.labelExternalBrowser);
            this.Controls.Add(this.buttonExternalBrowser);
            this.Controls.Add(this.labelCollectEventLog);
            this.Controls.Add(this.buttonCollectEventLog);
            this.Controls.Add(this.btnClearCookies);
            this.Controls.Add(this.buttonUploadEppLogs);
            this.Controls.Add(this.labelUploadEppLogs);
            this.Controls.Add(this.panelLine);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.labelAntiTamperPincode);
            this.Controls.Add(this.textboxAtPin);
            this.Controls.Add(this.buttonAtPin);
            this.Controls.Add(this.labelAntiTamperAdditionalInfo);
            this.Controls.Add(this.atAdditionalInfoImage);
            this.Controls.Add(this.atQuestionMark);
            this.Name = "SettingsScreen";
            this.Size = new System.Drawing.Size(380, 650);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DraroTix.Controls.GradientPanel gradientPanel1;
        private DraroTix.Controls.Buttons.MinimizeButton minimizeButton1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label titleSupport;
        private MultilineLabel textBoxSupport;
        private DraroTix.Controls.Buttons.CTA_LinkButton btnContactSupport;
        private DraroTix.Controls.Buttons.CheckButton buttonConnectAtBoot;
        private DraroTix.Controls.SelectableLabel labelConnectAtStartup;
        private DraroTix.Controls.Buttons.CheckButton buttonStartMinimized;
        private DraroTix.Controls.SelectableLabel labelStartMinimized;
        private DraroTix.Controls.Buttons.CheckButton buttonLabelOfficeMode;
        private DraroTix.Controls.SelectableLabel labelOfficeMode;
        private System.Windows.Forms.Label labelSplitTunnelConfiguration;
        private DraroTix.Controls.SelectableLabel labelEnableSplitTunnel;
        private DraroTix.Controls.Buttons.CheckButton checkButtonSplitTunnelEnabled;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton btnUPLOAD;
        private System.Windows.Forms.Label uploadedFileNameLabel;
        private DraroTix.Controls.Buttons.CheckButton buttonExternalBrowser;
        private DraroTix.Controls.SelectableLabel labelExternalBrowser;
        private DraroTix.Controls.Buttons.CheckButton buttonCollectEventLog;
        private DraroTix.Controls.SelectableLabel labelCollectEventLog;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton buttonSupportAssist;
        private System.Windows.Forms.Label supportAssistTimeout;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton btnClearCookies;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton buttonUploadEppLogs;
        private MultilineLabel labelUploadEppLogs;
        private System.Windows.Forms.Panel panelLine;
        private System.Windows.Forms.Panel panelLine1;
        private System.Windows.Forms.Label labelAntiTamperPincode;
        private System.Windows.Forms.TextBox textboxAtPin;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton buttonAtPin;
        private System.Windows.Forms.ToolTip antiTamperTooltip;
        private System.Windows.Forms.Label labelAntiTamperAdditionalInfo;
        private System.Windows.Forms.PictureBox atQuestionMark;
        private System.Windows.Forms.PictureBox atAdditionalInfoImage;
    }
}
