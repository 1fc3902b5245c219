/*
 * Drives the settings panel of the VPN client: it loads preferences from the registry and the
 * account manager when the screen is attached, writes user changes back to them, and passes
 * changes to the background service through ConnectionManager. Service events arrive through
 * EventManager subscriptions made in the constructor, often on another thread, so most handlers
 * move to the UI thread first. The anti-tamper bypass section shares _antitamperstatus,
 * _showAtCommandResult and a 5-second timer. A submitted code disables input until a success or
 * failure event shows a result, and the timer then lets the countdown return. A split tunnel file
 * is checked locally, its name is stored in the registry and the file is sent to the service,
 * whose result event either confirms or rolls back that stored name.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using Microsoft.Win32;
using Proto.Ipc;

namespace DraroTix.Screens
{
    public partial class SettingsScreen : Screen
    {
        /// <summary>
        /// Mirrors whether support assist is recording. It picks the button text and colour, and
        /// decides whether a click stops recording or opens the log collection dialog.
        /// </summary>
        private bool mSupportAssist;
        /// <summary>
        /// Set only when this screen starts a split tunnel upload, so the result event shows a
        /// message only for uploads begun here. It is cleared once a result arrives.
        /// </summary>
        private bool _uploadingST;

        /// <summary>
        /// Matches the designer's MaxLength of 6 on the pincode box. Submit is enabled only for 1
        /// to 6 digits.
        /// </summary>
        private const int PinCodeLength = 6;
        /// <summary>
        /// Last anti-tamper status from the service. It is null until the first update, or when the
        /// payload is of another type. Its Timeout, in seconds, feeds the countdown label.
        /// </summary>
        private S2cVPNStateAntiTamperStatus? _antitamperstatus;
        /// <summary>
        /// Holds a request result on screen for 5 seconds. The tick handler stops it, so each Start
        /// yields a single tick.
        /// </summary>
        private Timer _antiTamperInfoTimer;
        /// <summary>
        /// True while a bypass request result is on screen. While it is set, status updates leave
        /// the info label alone until the timer tick clears it.
        /// </summary>
        private bool _showAtCommandResult;

        public SettingsScreen()
        {
            // Must run first, because everything below touches designer-created controls. The
            // fonts set next override the designer's values.
            InitializeComponent();

            // Created before the subscriptions below, because the anti-tamper response handlers
            // start this timer.
            _antiTamperInfoTimer = new Timer();
            _antiTamperInfoTimer.Interval = 5000;
            _antiTamperInfoTimer.Tick += new EventHandler(AntiTamperInfoTimer_Tick);

            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, GraphicsUnit.Pixel);
            labelSplitTunnelConfiguration.Font = titleSupport.Font = new Font("Segoe UI", 20, FontStyle.Bold, GraphicsUnit.Pixel);

            labelExternalBrowser.Font = labelCollectEventLog.Font = labelConnectAtStartup.Font = 
            labelStartMinimized.Font = labelOfficeMode.Font = labelEnableSplitTunnel.Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);

            textBoxSupport.Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);

            btnContactSupport.ButtonForeColor = CytelioColors.Green1;
            btnContactSupport.ButtonMouseOverForeColor = CytelioColors.Green3;
            btnContactSupport.ButtonFont = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            btnContactSupport.ButtonFontHover = new Font("Segoe UI", 14, FontStyle.Underline, GraphicsUnit.Pixel);
            btnContactSupport.Enabled = true;

            antiTamperTooltip.Active = true;
            antiTamperTooltip.SetToolTip( atQuestionMark, "Use this code to temporarily disable anti-tampering protection.\nContact your administrator to obtain the code.");

            // Shows the split tunnel file name that a previous upload stored under ST_ConfName.
            string path = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", "", @"SOFTWARE\DraroTixVPN");
            uploadedFileNameLabel.Text = path;

            ((ServiceCommunication)ConnectionManager.Instance.ServiceCommunication).SendDisableOffConnDetectionCommand(CytelioRegistry.Instance.OfficeMode);

            // These handlers may be raised from the service's IPC thread. Handlers that touch
            // controls move to the UI thread before doing so.
            EventManager.Instance.Subscribe(GuiEvents.SetGUIAlwaysOnLock, SetGUIAlwaysOnLock, "");
            EventManager.Instance.Subscribe(GuiEvents.SetGUI_ConnectOnBoot, SettingsPanel_SetGUI_ConnectOnBoot, "");
            EventManager.Instance.Subscribe(GuiEvents.SetGUI_StartMinimized, SettingsPanel_SetGUI_StartMinimized, "");
            EventManager.Instance.Subscribe(GuiEvents.SetGUI_SplitTunnel, SettingsPanel_SetGUI_SplitTunnel, "");
            EventManager.Instance.Subscribe(GuiEvents.LocalSplitTunnelUploadResult, LocalSplitTunnelUploadResult, "");

            // Office mode can be changed only while disconnected or at pre-login. The connecting,
            // connected and authenticating states lock it.
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, DisableOfficeConnControls, "");
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, DisableOfficeConnControls, "");
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, EnableOfficeConnControls, "");
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, EnableOfficeConnControls, "");
            EventManager.Instance.Subscribe(GuiEvents.State_PreLoginAuthenticatingUser, DisableOfficeConnControls, "");
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, DisableOfficeConnControls, "");

            // Status updates drive the countdown. The success and failure events show the outcome
            // of a submitted bypass code.
            EventManager.Instance.Subscribe(GuiEvents.AntiTamperState_Update, UpdateAntiTamperState, "");
            EventManager.Instance.Subscribe(GuiEvents.ATReqFailed, OnAntitamperRequestFailed, "");
            EventManager.Instance.Subscribe(GuiEvents.ATReqSucceeded, OnAntitamperRequestSucceeded, "");
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Shift+O toggles the hidden anti-tamper bypass section and saves the choice in
            // the registry, so it stays the same on later visits. The key still goes on to the
            // base handler.
            if (keyData == (Keys.O | Keys.Shift | Keys.Control))
            {
                bool showAtbypass = !CytelioRegistry.Instance.ShowAtBypass;

                CytelioRegistry.Instance.ShowAtBypass = showAtbypass;

                SetAntiTamperVisibility(showAtbypass);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows or hides the bypass row and its separator line. The result icon is left to the
        /// response and status handlers.
        /// </summary>
        private void SetAntiTamperVisibility(bool showAtbypass)
        {
            panelLine.Visible = showAtbypass;
            labelAntiTamperPincode.Visible = showAtbypass;
            textboxAtPin.Visible = showAtbypass;
            buttonAtPin.Visible = showAtbypass;
            atQuestionMark.Visible = showAtbypass;
            labelAntiTamperAdditionalInfo.Visible = showAtbypass;
        }

        private void AntiTamperInfoTimer_Tick(object? sender, EventArgs e)
        {
            // Ends the 5-second hold of a request result. After this, status updates may rewrite
            // the label again.
            _antiTamperInfoTimer.Stop();
            _showAtCommandResult = false;

            // The null check comes first because UpdateAntiTamperTimeoutLabel reads Timeout
            // without checking it.
            if (_antitamperstatus != null && _antitamperstatus.Timeout > 0)
            {
                UpdateAntiTamperTimeoutLabel();
            }
        }

        /// <summary>
        /// Formats the remaining bypass time from _antitamperstatus, so callers must make sure it
        /// is non-null. Minutes are not wrapped at 60: a Timeout of 125 gives "02:05 Remaining",
        /// and 3725 gives "62:05 Remaining".
        /// </summary>
        private void UpdateAntiTamperTimeoutLabel()
        {
            // While the section is hidden nothing changes here, including whether the input
            // controls are enabled.
            if (!CytelioRegistry.Instance.ShowAtBypass)
            {
                return;
            }

            TimeSpan t = TimeSpan.FromSeconds(_antitamperstatus.Timeout);

            labelAntiTamperAdditionalInfo.Text = string.Format("{0:D2}:{1:D2} Remaining",
                (int)t.TotalMinutes,
                t.Seconds);
            labelAntiTamperAdditionalInfo.ForeColor = CytelioColors.DarkBlue3;
            labelAntiTamperAdditionalInfo.Visible = true;
            atAdditionalInfoImage.Visible = false;

            // Re-enables the input that ButtonAtPin_Click disabled while a request was in flight.
            buttonAtPin.Enabled = true;
            textboxAtPin.Enabled = true;
        }

        private void HandleAntiTamperResponse(bool success, object? obj)
        {
            // With no S2cAntiTamperResponse payload, the error falls back to ControllerIsNull. That
            // text is shown only when success is false.
            var requestError = (obj as S2cAntiTamperResponse)?.ReqErr ?? AntiTamperRequestError.ControllerIsNull;
            string errMsg = ProtoEnumExtensions.ToDisplayString(requestError);

            // Re-enables the input that ButtonAtPin_Click disabled, whatever the outcome.
            buttonAtPin.Enabled = true;
            textboxAtPin.Enabled = true;
            labelAntiTamperAdditionalInfo.Visible = true;

            labelAntiTamperAdditionalInfo.Text = success ? "Code Accepted" : errMsg;
            labelAntiTamperAdditionalInfo.ForeColor = success ? CytelioColors.Green1 : CytelioColors.Red1;

            atAdditionalInfoImage.Visible = true;
            atAdditionalInfoImage.Image = success ? Properties.Resources.circular_v_sym : Properties.Resources.circular_x_sym;

            // Holds the result for 5 seconds. Until the timer ticks, UpdateAntiTamperState neither
            // rewrites nor hides the label.
            _showAtCommandResult = true;
            _antiTamperInfoTimer.Start();

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, Name + "." + MethodBase.GetCurrentMethod().Name + 
                " Anti-tamper bypass request " + (success ? "succedded" : "failed"));
        }

        private void OnAntitamperRequestSucceeded(object? obj)
        {
            // Service events may arrive off the UI thread, so the response is applied through
            // InvokeIfRequired.
            WinFormsUtils.InvokeIfRequired(this, () => HandleAntiTamperResponse(true, obj));
        }

        private void OnAntitamperRequestFailed(object? obj)
        {
            WinFormsUtils.InvokeIfRequired(this, () => HandleAntiTamperResponse(false, obj));
        }

        /// <summary>
        /// Stores the latest status on the UI thread and refreshes the countdown, unless a request
        /// result is still being held on screen.
        /// </summary>
        private void UpdateAntiTamperState(object? obj)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has applied the update.
                this.Invoke(new MethodInvoker(() => UpdateAntiTamperState(obj)));
                return;
            }

            _antitamperstatus = obj as S2cVPNStateAntiTamperStatus;

            if (_antitamperstatus != null)
            {
                // A Timeout of 0 leaves the label as it was.
                if (!_showAtCommandResult && _antitamperstatus.Timeout > 0)
                {
                    UpdateAntiTamperTimeoutLabel();
                }

                // A countdown shown just above stays visible only while the status is not active.
                // An active status hides both the label and the icon, unless a result is being
                // held.
                if (_antitamperstatus.IsActive && !_showAtCommandResult)
                {
                    labelAntiTamperAdditionalInfo.Visible = false;
                    atAdditionalInfoImage.Visible = false;
                }
            }
        }

        /// <summary>
        /// Enables the EPP log upload button only while the IPC connection is up. obj must be a
        /// boxed bool, or the cast throws.
        /// </summary>
        private void EppIpcConnection(object obj)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => EppIpcConnection(obj)));
                return;
            }

            bool connected = (bool)obj;
            buttonUploadEppLogs.Enabled = connected;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Refreshes every control from stored settings each time the screen is attached and
            // visible, so values changed elsewhere show up. Layout is suspended so they are
            // applied in one pass.
            if (IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
                this.SuspendLayout();

                // Order matters: the start-minimized refresh reads buttonConnectAtBoot.Checked, so
                // connect-on-boot must be set first.
                SettingsPanel_SetGUI_ConnectOnBoot(null);
                SettingsPanel_SetGUI_StartMinimized(null);
                SettingsPanel_SetGUI_SplitTunnel(null);

                // The office mode row appears only when the user-defined flag is set.
                labelOfficeMode.Visible = buttonLabelOfficeMode.Visible = CytelioRegistry.Instance.OfficeModeUserDefinedFlag;
                buttonLabelOfficeMode.Checked = CytelioRegistry.Instance.OfficeMode;

                buttonExternalBrowser.Checked = CytelioRegistry.Instance.IasUseExternalBrowser;
                btnClearCookies.Visible = !buttonExternalBrowser.Checked;

                bool eventLog = CytelioRegistry.Instance.CollectEventLogsEnabled;
                // The row is hidden when CollectEventLogsEnabled is set, and it is then checked
                // anyway. Otherwise it shows the forced override: main setting false with override
                // true gives a visible, checked box.
                labelCollectEventLog.Visible = buttonCollectEventLog.Visible = !eventLog;
                buttonCollectEventLog.Checked = eventLog || CytelioRegistry.Instance.ForceCollectEventLogsEnabled;

                // Restores the support-assist state from the registry so the label and colour
                // match it. The button itself stays hidden.
                mSupportAssist = CytelioRegistry.Instance.SupportAssistActive;
                buttonSupportAssist.LabelText = mSupportAssist ? DraroTix.Properties.Resources.support_assist_button_text_active : DraroTix.Properties.Resources.support_assist_button_text_idle;
                buttonSupportAssist.ForeColor = mSupportAssist ? CytelioColors.Red1 : CytelioColors.Green1;
                buttonSupportAssist.Visible = false;

                // Overrides the visibility computed from the external-browser choice, so the
                // button stays hidden whatever that setting is.
                btnClearCookies.Visible = false; // remove button

                // Submit starts disabled with an empty box. TextboxAtPin_TextChanged enables it
                // once digits are typed while the status is active.
                buttonAtPin.Enabled = false;
                textboxAtPin.Text = string.Empty;

                labelAntiTamperAdditionalInfo.Visible = false;
                atAdditionalInfoImage.Visible = false;

                SetAntiTamperVisibility(CytelioRegistry.Instance.ShowAtBypass);

                // The support options are hidden on each refresh. Only
                // SettingsPanel_SetSupportConfig can show them again.
                ShowSupportOption(false);

                this.ResumeLayout(false);
            }
        }

        private void SettingsPanel_SetGUI_ConnectOnBoot(object? obj)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(() => SettingsPanel_SetGUI_ConnectOnBoot(obj)));
                return;
            }

            // Admin connect-on-boot or always-on mode forces the box checked and locks it, so the
            // user cannot turn it off. Otherwise the box shows the user's own choice and stays
            // editable.
            if (AccountsManager.Instance.AdminConnectOnBoot || AccountsManager.Instance.AlwaysOnMode)
            {
                buttonConnectAtBoot.Checked = true;
                buttonConnectAtBoot.Enabled = false;
                labelConnectAtStartup.Enabled = false;
            }
            else
            {
                buttonConnectAtBoot.Checked = AccountsManager.Instance.GUIConnectOnBoot;
                buttonConnectAtBoot.Enabled = true;
                labelConnectAtStartup.Enabled = true;
            }
        }

        private void SettingsPanel_SetGUI_StartMinimized(object? obj)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(() => SettingsPanel_SetGUI_StartMinimized(obj)));
                return;
            }

            if (AccountsManager.Instance.StartMinimized)
            {
                buttonStartMinimized.Checked = true;
                buttonStartMinimized.Enabled = false;
                labelStartMinimized.Enabled = false;
            }
            else
            {
                // Start minimized is enabled only while connect-on-boot is checked. If
                // connect-on-boot is unchecked, the box is greyed out but still shows the stored
                // value.
                labelStartMinimized.Enabled = buttonConnectAtBoot.Checked;
                buttonStartMinimized.Enabled = buttonConnectAtBoot.Checked;
                buttonStartMinimized.Checked = CytelioRegistry.Instance.GUIStartMinimized;
            }
        }

        private void ButtonAtPin_Click(object? sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, Name + "." + MethodBase.GetCurrentMethod().Name);

            // Empty, non-numeric or overflowing text fails to parse, and then nothing is sent.
            // Leading zeros are dropped, so "000123" is sent as 123.
            if (!uint.TryParse(textboxAtPin.Text, out var pincode))
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Error, Name + "." + MethodBase.GetCurrentMethod().Name + " Cannot parse pincode");
                return;
            }

            // Enabled = false asks the service to turn protection off using the manually entered
            // bypass code.
            var message = new C2sAntiTamperRequest
            {
                Enabled = false,
                BypassCode = pincode,
                BypassSource = AntiTamperBypassSource.Manual
            };

            ConnectionManager.Instance.ServiceCommunication.SendAntiTamperRequest(message);
            // The input stays disabled until a success or failure event reaches
            // HandleAntiTamperResponse, or a countdown refresh re-enables it.
            textboxAtPin.Text = string.Empty;

            textboxAtPin.Enabled = false;
            buttonAtPin.Enabled = false;
        }

        private void TextboxAtPin_KeyDown(object? sender, KeyEventArgs e)
        {
            // Enter submits like the button. Marking the key handled and suppressed keeps the key
            // press from reaching the text box.
            if (e.KeyCode == Keys.Return)
            {
                ButtonAtPin_Click(sender, e);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void TextboxAtPin_TextChanged(object? sender, EventArgs e)
        {
            // Keep only digits, at most 'PinCodeLength' of them, for the pincode
            string text = textboxAtPin.Text;
            string filteredText = string.Empty;
            foreach (var ch in text)
            {
                if (char.IsDigit(ch))
                {
                    filteredText += ch;
                }
            }

            // Assigning Text raises TextChanged again, but the second pass finds nothing to strip,
            // so it stops there. The caret is clamped: "12a3" with the caret at 4 becomes "123"
            // with the caret at 3.
            if (text != filteredText)
            {
                var selectionStart = textboxAtPin.SelectionStart;

                // Update the text box
                textboxAtPin.Text = filteredText;
                textboxAtPin.SelectionStart = Math.Min(selectionStart, filteredText.Length);
            }

            // Submit is enabled only while the status reports IsActive and the box holds 1 to 6
            // digits. Otherwise the button keeps whatever state it already had.
            if (_antitamperstatus != null && _antitamperstatus.IsActive)
            {
                buttonAtPin.Enabled = textboxAtPin.Text.Length > 0 && (textboxAtPin.Text.Length <= PinCodeLength);
            }
        }

        /// <summary>
        /// Shows the user's split tunnel section only when the admin has not set split tunnel. The
        /// enable box works only once a file name is stored.
        /// </summary>
        private void SettingsPanel_SetGUI_SplitTunnel(object? obj)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(() => SettingsPanel_SetGUI_SplitTunnel(obj)));
                return;
            }

            if (!AccountsManager.Instance.AdminSplitTunnel)
            {
                panelLine1.Visible = true;//set the visibility of the line on top of the split tunnel configuration
                labelSplitTunnelConfiguration.Visible = true;
                btnUPLOAD.Visible = true;
                labelEnableSplitTunnel.Visible = true;
                checkButtonSplitTunnelEnabled.Visible = true;

                btnUPLOAD.Enabled = true;
                labelEnableSplitTunnel.Enabled = true;

                string path = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", "", @"SOFTWARE\DraroTixVPN");
                // With no stored file name there is nothing to enable, so the box and its label
                // are greyed out.
                checkButtonSplitTunnelEnabled.Enabled = labelEnableSplitTunnel.Enabled = !string.IsNullOrEmpty(path);
                checkButtonSplitTunnelEnabled.Checked = ConnectionManager.Instance.LocalSplitTunnelEnabled;
            }
            else
            {
                panelLine1.Visible = false;//set the visibility of the line on top of the split tunnel configuration
                labelSplitTunnelConfiguration.Visible = false;
                btnUPLOAD.Visible = false;
                labelEnableSplitTunnel.Visible = false;
                checkButtonSplitTunnelEnabled.Visible = false;
            }
        }

        /// <summary>
        /// Re-evaluates both rows, in the same order as OnParentChanged: always-on mode locks
        /// connect-on-boot, which in turn gates start minimized.
        /// </summary>
        private void SetGUIAlwaysOnLock(object? arg1)
        {
            SettingsPanel_SetGUI_ConnectOnBoot(null);
            SettingsPanel_SetGUI_StartMinimized(null);
        }

        private void ShowSupportOption(bool show)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(() => ShowSupportOption(show)));
                return;
            }

            btnContactSupport.Visible = show;
            titleSupport.Visible = show;
            textBoxSupport.Visible = show;
        }

        private void SettingsPanel_SetSupportConfig(object? obj)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose,
                string.Format("{0}.{1}. Support type:${2}, Contact Support Message:${3}", Name, MethodBase.GetCurrentMethod().Name,
                    AccountsManager.Instance.SupportType.ToString(),
                    AccountsManager.Instance.SupportMsg));

            // Either support type shows the same contact section. Any other type hides it.
            if (AccountsManager.Instance.SupportType == SupportType.ContactSupport ||
                AccountsManager.Instance.SupportType == SupportType.RequestAssist)
            {
                ShowSupportOption(true);
            }
            else
            {
                ShowSupportOption(false);
            }
        }

        private void btnContactSupport_Click(object? sender, EventArgs e)
        {
            // Switches to the contact support screen in plain mode, not support-assist mode.
            SetLogUploadsScreen(false);
        }

        private void btnSupportAssist_Click(object? sender, EventArgs e)
        {
            // Disabled at once to block repeat clicks. It is re-enabled on Cancel here, or by
            // SupportAssistResponse once the service reports a state.
            buttonSupportAssist.Enabled = false;
            if (mSupportAssist)
            {
                ContactSupport.StopRecordIssue();
            }
            else
            {

                // The dialog is placed 40 px right and 128 px down from the main window's top-left
                // corner.
                CollectLogsForm form =
                    new CollectLogsForm()
                    {
                        Location = PrinoRixMainForm.Instance.Location + new Size(40, 128)
                    };

                DialogResult result = PrinoRixMainForm.Instance.ShowShadowDialogBox(form);

                // Any result other than Cancel or OK leaves the button disabled.
                if (result == DialogResult.Cancel)
                {
                    buttonSupportAssist.Enabled = true;
                }

                if (result == DialogResult.OK)
                {
                    ContactSupport.StartRecordIssue();
                }
            }
        }

        private void btnSupportAssist_MouseHover(object? sender, EventArgs e)
        {
            if (mSupportAssist)
            {
                buttonSupportAssist.ForeColor = CytelioColors.Red1;
                buttonSupportAssist.BackColor = CytelioColors.LightGrey3;
            }

            OnMouseHover(e);
            Invalidate();
        }

        private void btnSupportAssist_MouseLeave(object? sender, EventArgs e)
        {
            if (mSupportAssist)
            {
                buttonSupportAssist.ForeColor = CytelioColors.Red1;
            }

            OnLeave(e);
            Invalidate();
        }

        private void SetLogUploadsScreen(bool isSupportAssist)
        {
            // Publishes a screen switch. isSupportAssist tells the contact support screen which
            // mode to open in.
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_ContactSupport, isSupportAssist);
        }

        private void btnUPLOAD_Click(object? sender, EventArgs e)
        {
            UploadSplitTunnelConfigFile();
        }

        /// <summary>
        /// Lets the user pick a split tunnel file and checks it locally. On success it records the
        /// file's name and asks the service to load it. On failure it clears the stored name and
        /// tells the service to drop the file.
        /// </summary>
        void UploadSplitTunnelConfigFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "PrinoRix: Open PrinoRix Split Tunnel file";
            openFileDialog1.Filter = "PrinoRix Split Tunnel file (*.ccst)|*.ccst|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var path = Path.GetFullPath(openFileDialog1.FileName);

                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                    this.Name + ": UploadSplitTunnelConfigFile: UI Dialog closed, selected file " + path);

                try
                {
                    Stream? stream;

                    if ((stream = openFileDialog1.OpenFile()) != null)
                    {
                        // Legacy split tunnel registry data is removed before the check, so it is
                        // gone whether the new file passes or fails.
                        CytelioRegistry.Instance.DeleteLegacySplitTunnelInfo();

                        string errorStr = string.Empty;
                        // A non-null result means the file passed. On failure, errorStr carries
                        // the text shown to the user.
                        if (Utils.CheckSplitTunnelConfigurationFile(stream, ref errorStr) != null)
                        {
                            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                                this.Name + ": UploadSplitTunnelConfigFile: local file check result ok for " + path);

                            string name = Path.GetFileName(openFileDialog1.FileName);
                            // Only the file name is stored, and it feeds the label and the enable
                            // check in SettingsPanel_SetGUI_SplitTunnel. The full path is what
                            // goes to the service.
                            CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", name, @"SOFTWARE\DraroTixVPN");

                            updateConfigNameLabel(name);

                            checkButtonSplitTunnelEnabled.Enabled = labelEnableSplitTunnel.Enabled = true;

                            // Set before sending, so LocalSplitTunnelUploadResult reports the
                            // outcome of this upload.
                            _uploadingST = true;
                            ConnectionManager.Instance.ServiceCommunication.UploadSplitTunnelFile(path, true);
                        }
                        else
                        {
                            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Warning,
                                this.Name + ": UploadSplitTunnelConfigFile: local file check failed for " + path);

                            // Failure undoes the upload: the stored name, label and checkbox are
                            // cleared, and the service is sent an empty path with false.
                            CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, "ST_ConfName", @"SOFTWARE\DraroTixVPN");

                            updateConfigNameLabel("");

                            checkButtonSplitTunnelEnabled.Enabled = labelEnableSplitTunnel.Enabled = false;
                            checkButtonSplitTunnelEnabled.Checked = false;
                            ConnectionManager.Instance.ServiceCommunication.UploadSplitTunnelFile("", false);

                            // btnUPLOAD is moved only for the duration of the publish call and is
                            // put back right after.
                            Point savedLocation = btnUPLOAD.Location;
                            btnUPLOAD.Location = new(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);

                            EventManager.Instance.publish(GuiEvents.Show_ErrorMessage, new MessageBoxData() { text = errorStr, caption = "Error" });

                            btnUPLOAD.Location = savedLocation;
                        }

                        stream.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from opening or checking the file are reported here with the
                    // exception's message.
                    Point savedLocation = btnUPLOAD.Location;
                    btnUPLOAD.Location = new(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);

                    EventManager.Instance.publish(GuiEvents.Show_ErrorMessage, new MessageBoxData() {
                        text = "Could not read file from disk.\nOriginal error: " + ex.Message,
                        caption = "Error"
                    });

                    btnUPLOAD.Location = savedLocation;
                }
            }
        }

        /// <summary>
        /// Applies the service's answer to a split tunnel upload on the UI thread.
        /// </summary>
        private void LocalSplitTunnelUploadResult(object? o)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(() => LocalSplitTunnelUploadResult(o)));
                return;
            }

            if (o is S2cLocalSplitTunnelResult res)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                    string.Format("{0}: LocalSplitTunnelUploadResult: success: {1}, err.message: {2})",
                        Name, res.UploadSuccess, res.ErrorMessage));

                if (res.UploadSuccess)
                {
                    // Success is announced only for uploads this screen started.
                    if (_uploadingST)
                    {
                        _uploadingST = false;
                        EventManager.Instance.publish(GuiEvents.Show_SuccessMessage, new MessageBoxData() { text = "Successfully uploaded split tunnel configuration file" });
                    }
                }
                else
                {
                    // A rejection clears the stored name and the controls, whoever started the
                    // upload. An error box appears only for uploads started here.
                    CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, "ST_ConfName", @"SOFTWARE\DraroTixVPN");
                    updateConfigNameLabel("");

                    checkButtonSplitTunnelEnabled.Enabled = labelEnableSplitTunnel.Enabled = false;

                    checkButtonSplitTunnelEnabled.Checked = false;

                    if (_uploadingST)
                    {
                        _uploadingST = false;
                        EventManager.Instance.publish(GuiEvents.Show_ErrorMessage, new MessageBoxData() { text = "Failed to upload split tunnel configuration file, error:\n " + res.ErrorMessage, caption = "Error" });
                    }
                }
            }
        }

        /// <summary>
        /// Applies a connect-on-boot toggle. It always resets start minimized, which can be chosen
        /// again only while connect-on-boot is on.
        /// </summary>
        private void SettingsPanel_buttonConnectAtBoot_Click(object? sender, EventArgs e)
        {
            bool connectionOnboot = buttonConnectAtBoot.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: ConnectAtBoot changed to {1} (StartMinimized was {2})",
                    this.Name, connectionOnboot, buttonStartMinimized.Checked));

            // Without a selected user, connect-on-boot cannot be on, so the click is reverted and
            // false is saved.
            if (!AccountsManager.Instance.HaveSelectedUser)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                    this.Name + ": ConnectAtBoot forced to `false` as no user selected");

                connectionOnboot = false;
                buttonConnectAtBoot.Checked = false;
            }
            
            AccountsManager.Instance.GUIConnectOnBoot = connectionOnboot;

            // Start minimized is cleared in the registry and in the UI on every change. For
            // example, turning connect-on-boot on leaves start minimized unchecked but enabled.
            CytelioRegistry.Instance.GUIStartMinimized = false;

            buttonStartMinimized.Checked = false;
            buttonStartMinimized.Enabled = connectionOnboot;
            labelStartMinimized.Enabled = connectionOnboot;
        }

        private void SettingsPanel_buttonStartMinimized_Click(object? sender, EventArgs e)
        {
            bool startMinimized = buttonStartMinimized.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: StartMinimized changed to {1}", this.Name, startMinimized));

            // Written straight to the registry. No service call is made for this setting.
            CytelioRegistry.Instance.GUIStartMinimized = startMinimized;
        }

        private void SettingsPanel_cytelioCheckButtonSplitTunnelEnabled_Click(object? sender, EventArgs e)
        {
            bool checkedValue = checkButtonSplitTunnelEnabled.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: SplitTunnelEnabled changed to {1}", this.Name, checkedValue));

            // Only the service is told. The box is refreshed from
            // ConnectionManager.LocalSplitTunnelEnabled the next time
            // SettingsPanel_SetGUI_SplitTunnel runs.
            ConnectionManager.Instance.ServiceCommunication.SendEnableLocalSplitTunnel(checkedValue);
        }

        /// <summary>
        /// Applies a support-assist state report. active must be a bool and timeLeft a boxed long
        /// of seconds, because the casts unbox them.
        /// </summary>
        private void SupportAssistResponse(object? active, object timeLeft)
        {
            if (InvokeRequired) //pushed from another (ipc) thread
            {
                // BeginInvoke queues the update without blocking the sender, unlike the Invoke
                // used by the other handlers.
                BeginInvoke(new MethodInvoker(() => SupportAssistResponse(active, timeLeft)));
                return;
            }

            if (active != null && active is bool)
            {
                if (mSupportAssist != (bool)active)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                        string.Format("{0}.{1}: Support assist state changed: {2} -> {3}",
                            Name, MethodBase.GetCurrentMethod().Name, mSupportAssist, active.ToString()));
                }

                mSupportAssist = (bool)active;

                buttonSupportAssist.Enabled = true;
                buttonSupportAssist.LabelText = mSupportAssist ? DraroTix.Properties.Resources.support_assist_button_text_active : DraroTix.Properties.Resources.support_assist_button_text_idle;
                buttonSupportAssist.ForeColor = mSupportAssist ? CytelioColors.Red1 : CytelioColors.Green1;

                // When recording stops, the backed-up BrowserExtendedLogs value is restored and
                // the backup deleted. The log upload screen then opens in support-assist mode.
                if (!mSupportAssist)
                {
                    CytelioRegistry.Instance.RestoreRegistryKey(
                        "BrowserExtendedLogs",
                        "BrowserExtendedLogsBackup",
                        deleteBackup: true);

                    // Communication is paused around the screen switch and resumed right after it.
                    ConnectionManager.Instance.PauseCommunication(true);
                    SetLogUploadsScreen(true);
                    ConnectionManager.Instance.PauseCommunication(false);

                    supportAssistTimeout.Visible = false;
                    btnContactSupport.Enabled = true;
                }
                else
                {
                    // Uses the same countdown format as the anti-tamper label, so 90 seconds gives
                    // "01:30 Remaining". A missing or zero time leaves the label unchanged.
                    if (timeLeft != null && (long)timeLeft > 0)
                    {
                        TimeSpan t = TimeSpan.FromSeconds((long)timeLeft);
                        supportAssistTimeout.Text = string.Format("{0:D2}:{1:D2} Remaining",
                            (int)t.TotalMinutes,
                            t.Seconds);
                        supportAssistTimeout.Visible = true;
                    }

                    // Contact support stays disabled while recording is active.
                    btnContactSupport.Enabled = false;
                }
            }
        }

        private void buttonExternalBrowser_Click(object? sender, EventArgs e)
        {
            // The choice is sent to the service rather than written here. OnParentChanged later
            // reads IasUseExternalBrowser back from the registry.
            bool checkedValue = buttonExternalBrowser.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: ExternalBrowser changed to {1}", this.Name, checkedValue));

            ((ServiceCommunication)ConnectionManager.Instance.ServiceCommunication).SendSelectUseExternalBrowser(checkedValue, false);
        }

        private void buttonCollectEventLog_Click(object? sender, EventArgs e)
        {
            bool checkedValue = buttonCollectEventLog.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: CollectEventLog changed to {1}", this.Name, checkedValue));

            // Stores the user override. The row is visible only when CollectEventLogsEnabled is
            // off, as set in OnParentChanged.
            CytelioRegistry.Instance.ForceCollectEventLogsEnabled = checkedValue;
        }

        private void btnClearCookies_Click(object? sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                this.Name + ": ClearCookies button clicked");

            EventManager.Instance.publish(GuiEvents.BrowserClearCookies, null);
        }

        private void buttonUploadEppLogs_Click(object sender, System.EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                this.Name + ": EPP logs upload button clicked");

            // Passes this screen as the payload, then shows "Uploading..." until
            // EppOnFinishedUploadLogs restores the button.
            EventManager.Instance.publish(GuiEvents.EppLogsUploadBtnClicked, this);
            disableBtnUpload();
        }

        private void SettingsPanel_buttonLabelOfficeMode_Click(object? sender, EventArgs e)
        {
            bool checkedValue = buttonLabelOfficeMode.Checked;

            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                String.Format("{0}: OfficeMode changed to {1}", this.Name, checkedValue));

            // Saved first; the service is then sent the value read back from the registry.
            CytelioRegistry.Instance.OfficeMode = checkedValue;

            ((ServiceCommunication)ConnectionManager.Instance.ServiceCommunication).SendDisableOffConnDetectionCommand(CytelioRegistry.Instance.OfficeMode);
        }

        private void disableBtnUpload()
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke((MethodInvoker)disableBtnUpload);
                return;
            }

            buttonUploadEppLogs.Enabled = false;
            buttonUploadEppLogs.LabelText = "Uploading...";

        }

        private void activateBtnUpload()
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke((MethodInvoker)activateBtnUpload);
                return;
            }

            buttonUploadEppLogs.Enabled = true;
            buttonUploadEppLogs.LabelText = "Send EPP Logs";
        }

        private void EppOnFinishedUploadLogs(object v)
        {
            // The cast runs before any check, so a payload of another type throws. Without a
            // window handle Invoke cannot be used, so the notification is dropped.
            S2cFinishedUploadLogs ntfFinished = (S2cFinishedUploadLogs)v;

            if (!IsHandleCreated)
                return;

            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke((MethodInvoker)(() => EppOnFinishedUploadLogs(v)));
                return;
            }

            activateBtnUpload();
            // The button is restored either way. The reference ID is shown only for uploads
            // started from the GUI.
            if (ntfFinished.FromGui)
            {
                labelUploadEppLogs.Text = "Last Reference ID: " + ntfFinished.ReferenceId;
                labelUploadEppLogs.Visible = true;
            }
        }

        private void DisableOfficeConnControls(object? sender, object? data)
        {
            EnableDisableOfficeConnControls(false);
        }

        private void EnableOfficeConnControls(object? sender, object? data)
        {
            EnableDisableOfficeConnControls(true);
        }

        /// <summary>
        /// Locks or unlocks the office mode row. The callers are the connection state events
        /// subscribed in the constructor.
        /// </summary>
        private void EnableDisableOfficeConnControls(bool enabled)
        {
            if (this.InvokeRequired) //pushed from another (ipc) thread
            {
                this.Invoke(new MethodInvoker(
                          delegate()
                          {
                              EnableDisableOfficeConnControls(enabled);
                          }));
                return;
            }

            labelOfficeMode.Enabled = enabled;
            buttonLabelOfficeMode.Enabled = enabled;
        }

        /// <summary>
        /// Moves the update onto the label's own thread when needed, so this can be called from
        /// either thread.
        /// </summary>
        private void updateConfigNameLabel(string fileName)
        {
            WinFormsUtils.InvokeIfRequired(uploadedFileNameLabel,
                delegate ()
                {
                    uploadedFileNameLabel.Text = fileName;
                });
        }
    }
}
