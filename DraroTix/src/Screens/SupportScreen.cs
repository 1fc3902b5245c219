/*
 * Builds a WinForms support screen that stacks SupportItem entries in a scrollable panel and keeps
 * them in step with events from the application's EventManager. The constructor subscribes to
 * version, support-assist and upload-finished events, and SetControls rebuilds the item list at
 * construction and whenever the screen gets a new parent while visible. Button clicks mostly log
 * and publish a GuiEvents message, and the results come back later through the subscribed
 * handlers, which marshal onto the UI thread before touching controls. Three flags carry state
 * between those steps: whether support-assist recording is active, whether a new version was
 * announced, and which button started the current log upload.
 */
using EldeTro;
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using DraroTix.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    public class SupportScreen : Screen
    {
        #region Class Properties

        /// <summary>
        /// Holds the last state received in SupportAssistResponse; RecordIssue_Click reads it to
        /// choose between stopping and starting a recording, and the hover and leave handlers use
        /// it to pick the button color.
        /// </summary>
        private bool _recordIssueActive = false;
        /// <summary>
        /// Set by NewVersion; SetControls lists upgradeAvailable only while this is true, so the
        /// item appears on the next rebuild, not at the moment the event arrives.
        /// </summary>
        private bool _showNewVersion = false;
        /// <summary>
        /// RecordIssue_Click sets this true and SendSdpLogs_Click sets it false;
        /// FinishedUploadingLogs reads it to decide whether the reference ID goes on recordIssue or
        /// sendSdpLogs.
        /// </summary>
        private bool _logsUploadFromSupportAssist = false;

        #endregion

        #region Class Methods

        public SupportScreen()
        {
            InitializeComponent();
            EventManager.Instance.Subscribe(GuiEvents.New_Version, new System.Action<object>(NewVersion), this.Name + ".New_Version");
            EventManager.Instance.Subscribe(GuiEvents.SupportAssistEnabled, new System.Action<object, object>(SupportAssistResponse), "");
            EventManager.Instance.Subscribe(GuiEvents.ContactSupport_FinishedUploading, new System.Action<object, object>(FinishedUploadingLogs), "");
            // Runs after the subscriptions so the first layout is built at construction;
            // OnParentChanged rebuilds it later.
            SetControls();
        }

        /// <summary>
        /// The second argument is expected to be an S2cErrorMessage code. On Code.None with a
        /// stored reference ID, the item that started the upload shows "Last Reference ID:
        /// &lt;id&gt;"; on Code.None without an ID the label is left unchanged. Any other code, or
        /// an argument that is not a code, clears that item's label.
        /// </summary>
        private void FinishedUploadingLogs(object obj, object errorCodeArg)
        {
            // Invoke blocks the publisher until the UI thread has run the re-entrant call, so the
            // else branch only ever runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.FinishedUploadingLogs(obj, errorCodeArg);
                });
            }
            else
            {
                if (errorCodeArg is S2cErrorMessage.Types.Code)
                {
                    S2cErrorMessage.Types.Code errorCode = (S2cErrorMessage.Types.Code)errorCodeArg;
                    if(errorCode == S2cErrorMessage.Types.Code.None)
                    {
                        if(!String.IsNullOrEmpty(CytelioRegistry.Instance.LastUserSupportId))
                        {
                            if (_logsUploadFromSupportAssist)
                            {
                                this.recordIssue.SetAdditionalLabel("Last Reference ID: " + CytelioRegistry.Instance.LastUserSupportId);
                                // Reset to black because SupportAssistResponse paints this label
                                // red while it shows the countdown.
                                this.recordIssue.SetAdditionalLabelColor(Color.Black);
                            }
                            else
                            {
                                this.sendSdpLogs.SetAdditionalLabel("Last Reference ID: " + CytelioRegistry.Instance.LastUserSupportId);
                            }
                        }
                        return;
                    }
                }

                if (_logsUploadFromSupportAssist)
                {
                    this.recordIssue.SetAdditionalLabel(String.Empty);
                }
                else
                {
                    this.sendSdpLogs.SetAdditionalLabel(String.Empty);
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The rebuild only happens while IsVisible is true, so state changed since the last
            // build, such as _showNewVersion, shows up when the screen is placed again.
            if (this.IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, this.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.SetControls();
            }
        }

        /// <summary>
        /// Rebuilds the panel from scratch by clearing it, collecting the items whose conditions
        /// hold, stacking them at x=35 with no gap, then sizing the inner panel to their total
        /// height. For example, items 120, 90 and 90 pixels high land at y = 0, 120 and 210, and
        /// the panel becomes 355 by 300.
        /// </summary>
        private void SetControls()
        {
            if (!this.InvokeRequired)
            {
                scrollablePanel.ClearUsers();

                scrollablePanel.EditablePanel.Size = new System.Drawing.Size(355, 1);
                var itemsToAdd = new System.Collections.Generic.List<SupportItem>();

                if (!String.IsNullOrEmpty(DraroTix.Model.AccountsManager.Instance.SupportMsg))
                {
                    needHelp.SetFreeText(DraroTix.Model.AccountsManager.Instance.SupportMsg);
                    itemsToAdd.Add(needHelp);
                }

				// recordIssue and sendSdpLogs are always listed; every other item depends on a
				// model or registry setting.
				itemsToAdd.Add(recordIssue);
                itemsToAdd.Add(sendSdpLogs);

				// The EPP subscriptions sit inside the same condition that adds sendEppLogs, so
				// they are made on each rebuild while EPP IPC is in use.
				if (CytelioRegistry.Instance.UsingEppIPC())
				{
					EventManager.Instance.Subscribe(GuiEvents.EppFinishedUploadLogs, new System.Action<object>(EppOnFinishedUploadLogs), "");
					EventManager.Instance.Subscribe(GuiEvents.EppIpcConnection, new System.Action<object>(EppIpcConnection), "");
					itemsToAdd.Add(sendEppLogs);
				}

				if (!CytelioRegistry.Instance.IasUseExternalBrowser)
				{
					itemsToAdd.Add(clearCookies);
				}

				if (_showNewVersion)
					itemsToAdd.Add(upgradeAvailable);

                if (CytelioRegistry.Instance.AllowUserCheckForUpgrade())
					itemsToAdd.Add(checkForUpgrade);

                if (CytelioRegistry.Instance.DiagnosticsScreenEnabled)
					itemsToAdd.Add(runDiagnostics);

				int y = 0;

                foreach (var itemToAdd in itemsToAdd)
                {
                    itemToAdd.Location = new System.Drawing.Point(35, y);
                    y += itemToAdd.Height;
                    scrollablePanel.Add(itemToAdd);
                }

				// Width stays at 355; only the height follows the summed item heights, which sets
				// the scroll range.
				scrollablePanel.EditablePanel.Size = new System.Drawing.Size(355, y);

                scrollablePanel.ScrollToTop();
                minimizeButton1.BringToFront();
            }
            else
            {
                // Off the UI thread the rebuild is marshalled with Invoke; any exception from that
                // call, including one thrown inside SetControls, is caught and discarded.
                try
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        this.SetControls();
                    });
                }
                catch { }
            }
        }

        /// <summary>
        /// Expects a boxed bool for the active flag and a boxed long of remaining seconds.
        /// BeginInvoke is used here, so unlike the other handlers the publisher does not wait. Any
        /// non-bool flag is ignored.
        /// </summary>
        private void SupportAssistResponse(object active, object time)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    this.SupportAssistResponse(active, time);
                });
            }
            else if((active != null) && (active is bool))
            {
                if(_recordIssueActive != (bool)active)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, String.Format("{0}.{1}: Support assist state changed: {2} -> {3}", this.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, _recordIssueActive, active.ToString()));
                }

                _recordIssueActive = (bool)active;

                // Re-enables the button that RecordIssue_Click disabled, whichever way the state
                // went.
                recordIssue.SetButtonEnabled(true);
                recordIssue.SetButtonText(_recordIssueActive ? Resources.support_assist_button_text_active : Resources.support_assist_button_text_idle);
                recordIssue.SetButtonColor(_recordIssueActive ? CytelioColors.Red1 : CytelioColors.Green1);

                // When recording stops, the BrowserExtendedLogs registry value is restored from
                // its backup and the backup is deleted. The countdown is cleared, and the
                // contact-support screen is shown in support-assist mode with communication paused
                // around the switch.
                if (!_recordIssueActive)
                {
                    CytelioRegistry.Instance.RestoreRegistryKey("BrowserExtendedLogs", "BrowserExtendedLogsBackup", deleteBackup: true);
                    recordIssue.SetAdditionalLabel(String.Empty);
                    ConnectionManager.Instance.PauseCommunication(true);
                    SetLogUploadsScreen(true);
                    ConnectionManager.Instance.PauseCommunication(false);
                    sendSdpLogs.SetButtonEnabled(true);
                }
                else
                {
                    // Example: 125 seconds gives TotalMinutes of about 2.08, cast to 2, and
                    // Seconds of 5, so the label reads "02:05 Remaining".
                    if((time != null) && ((long)time > 0))
                    {
                        TimeSpan timeSpan = TimeSpan.FromSeconds((long)time);
                        recordIssue.SetAdditionalLabel(string.Format("{0:D2}:{1:D2} Remaining", (int)timeSpan.TotalMinutes, timeSpan.Seconds));
                        recordIssue.SetAdditionalLabelColor(CytelioColors.Red1);
                    }
                    // sendSdpLogs stays disabled while recording is active and is re-enabled in
                    // the branch above.
                    sendSdpLogs.SetButtonEnabled(false);
                }
            }
        }

        private void EppIpcConnection(object obj)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.EppIpcConnection(obj);
                });
            }
            else
            {
                // The unboxing cast expects a boxed bool; any other payload throws here.
                var isConnected = (bool)obj;
				sendEppLogs.SetButtonEnabled(isConnected);
			}
        }

        private void EppOnFinishedUploadLogs(object obj)
        {
            // The cast happens before the handle check. Without a window handle the method returns
            // early, because Invoke needs a handle to marshal onto.
            var args = (Proto.Ipc.S2cFinishedUploadLogs)obj;
            if (!IsHandleCreated)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
				{
                    this.EppOnFinishedUploadLogs(obj);
				});
                return;
            }

			ActivateBtnUpload();

            // The reference ID is shown only when the upload was started from the GUI; the button
            // is re-enabled either way.
            if (args.FromGui)
            {
                this.sendEppLogs.SetAdditionalLabel("Last Reference ID: " + args.ReferenceId);
            }
        }

        /// <summary>
        /// Returns sendEppLogs to its idle state, undoing disableBtnUpload.
        /// </summary>
        private void ActivateBtnUpload()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.ActivateBtnUpload();
                });
                return;
            }

            this.sendEppLogs.SetButtonEnabled(true);
            this.sendEppLogs.SetButtonText("Send EPP Logs");
        }

        private void ClearCookies_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": ClearCookies button clicked");
            // Publishes with no payload. Nothing in this class re-enables the button afterwards.
            EventManager.Instance.publish(GuiEvents.BrowserClearCookies, null);
            clearCookies.SetButtonText("Cache Cleared");
            clearCookies.SetButtonEnabled(false);
        }

        private void UpgradeAvailable_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": UpgradeAvialable button clicked");
            EventManager.Instance.publish(GuiEvents.New_Version_Download, this);
        }

        private void CheckForNewVersion_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": CheckForNewVersion button clicked");
            EventManager.Instance.publish(GuiEvents.New_Version_UserCheck, this);
        }

        private void RecordIssue_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": RecordIssue button clicked");
            // Marks this button as the upload source for FinishedUploadingLogs.
            _logsUploadFromSupportAssist = true;
            // Disabled at once; it comes back on Cancel or through SupportAssistResponse. A dialog
            // result other than OK or Cancel leaves it disabled.
            recordIssue.SetButtonEnabled(false);

            if (_recordIssueActive)
            {
                ContactSupport.StopRecordIssue();
            }
            else
            {
                // The dialog is placed 40 pixels right of and 128 pixels below the main form's
                // top-left corner.
                ShadowMessageForm shadowMessageForm = new CollectLogsForm
                {
                    Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128)
                };
                DialogResult dialogResult = PrinoRixMainForm.Instance.ShowShadowDialogBox(shadowMessageForm);
                if(dialogResult == DialogResult.Cancel)
                {
                    recordIssue.SetButtonEnabled(true);
                }

                if (dialogResult == DialogResult.OK)
                {
                    // Only OK starts recording; the state flag changes later, when
                    // SupportAssistEnabled is published.
                    ContactSupport.StartRecordIssue();
                }
            }
        }

        private void RecordIssue_MouseHover(object sender, EventArgs e)
        {
            if (_recordIssueActive)
            {
                recordIssue.SetButtonColor(CytelioColors.Red1);
                recordIssue.SetButtonBackColor(CytelioColors.LightGrey3);
            }
            // Raises the screen's own MouseHover event; the invalidate then repaints the button
            // with the new colors.
            base.OnMouseHover(e);
            recordIssue.Invalidate();
        }

        private void RecordIssue_MouseLeave(object sender, EventArgs e)
        {
            if (_recordIssueActive)
            {
                recordIssue.SetButtonColor(CytelioColors.Red1);
            }
            else
            {
                recordIssue.SetButtonColor(CytelioColors.Green1);
            }
            // Raises the screen's Leave event, and the button is repainted with the color for the
            // current state.
            base.OnLeave(e);
            recordIssue.Invalidate();
        }

        /// <summary>
        /// The button reads "Uploading..." until EppOnFinishedUploadLogs calls ActivateBtnUpload.
        /// </summary>
        private void disableBtnUpload()
        {
            if (this.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate
                {
                    this.disableBtnUpload();
                });
                return;
            }

            sendEppLogs.SetButtonEnabled(false);
            sendEppLogs.SetButtonText("Uploading...");
        }

        private void SendEppLogs_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": SendEppLogs button clicked");
			// Publishes before disabling, with this screen as the payload.
			EventManager.Instance.publish(GuiEvents.EppLogsUploadBtnClicked, this);
			disableBtnUpload();
		}

        private void SendSdpLogs_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": SendSdpLogs button clicked");
            // Cleared before the screen switch, so the later finish event writes its reference ID
            // on sendSdpLogs.
            _logsUploadFromSupportAssist = false;
            SetLogUploadsScreen(false);
        }

        private void RunDiagnostics_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Info, this.Name + ": RunDiagnostics button clicked");
            PrinoRixMainForm.Instance.ShowDiagnosticsWindow();
        }

        /// <summary>
        /// Asks, through SetScreen, for the contact-support screen, passing whether it opens in
        /// support-assist mode.
        /// </summary>
        private void SetLogUploadsScreen(bool isSupportAssist)
        {
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_ContactSupport, isSupportAssist);
        }
        public void NewVersion(Object data)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.NewVersion(data);
                });
            }
            else
            {
                // A null payload throws. Otherwise the item text is updated, and the item is
                // listed from the next SetControls on.
                if (data == null)
                    throw new Exception(this.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + " no data");
                Model.Version ver = data as Model.Version;

                _showNewVersion = true;
                upgradeAvailable.SetFreeText("Version " + ver.ToString() + " is now available for download");
                upgradeAvailable.SetSubtitle("Update Available");
                upgradeAvailable.SetButtonText("Download Now");
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class disposal.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectPanel));
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.scrollablePanel = new DraroTix.Controls.UsersScrollablePanel();
            this.needHelp = new DraroTix.Controls.SupportItem();
            this.runDiagnostics = new DraroTix.Controls.SupportItem();
            this.recordIssue = new DraroTix.Controls.SupportItem();
            this.sendSdpLogs = new DraroTix.Controls.SupportItem();
            this.sendEppLogs = new DraroTix.Controls.SupportItem();
            this.clearCookies = new DraroTix.Controls.SupportItem();
            this.upgradeAvailable = new DraroTix.Controls.SupportItem();
            this.checkForUpgrade = new DraroTix.Controls.SupportItem();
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
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(11, 11);
            this.minimizeButton1.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.labelTitle.Location = new System.Drawing.Point(35, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(175, 30);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Support";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scrollablePanel
            // 
            this.scrollablePanel.BackColor = System.Drawing.Color.White;
            this.scrollablePanel.EditablePanel.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel.EditablePanel.Name = "ScrollPanel";
            this.scrollablePanel.EditablePanel.Size = new System.Drawing.Size(355, 1);
            this.scrollablePanel.EditablePanel.TabIndex = 2;
            this.scrollablePanel.Location = new System.Drawing.Point(0, 100);
            this.scrollablePanel.Margin = new System.Windows.Forms.Padding(5);
            this.scrollablePanel.Name = "scrollablePanel";
            this.scrollablePanel.ScrollBarSize = 100;
            this.scrollablePanel.Size = new System.Drawing.Size(375, 530);
            // 
            // needHelp
            // 
            this.needHelp.SetSubtitle("Need Help?");
            this.needHelp.SetFreeText("Our support contact details are:\r\nUS: +1-000-000-000\r\nEU: +44-000-000-000 \r\nor email support@" +
        "myorg.example");
            // 
            // runDiagnostics
            // 
            this.runDiagnostics.SetSubtitle("Diagnose Connectivity");
            this.runDiagnostics.SetFreeText("Check whether this device and network are ready for PrinoRix");
            this.runDiagnostics.SetButtonText("Run Diagnostic");
            this.runDiagnostics.Click += new System.EventHandler(this.RunDiagnostics_Click);
            // 
            // recordIssue
            // 
            this.recordIssue.SetSubtitle("Record Client Issues");
            this.recordIssue.SetFreeText("If you experience an issue with the Client, record data while replicating the issue and send it to support");
            this.recordIssue.SetButtonText("Record Issue");
            this.recordIssue.Click += new System.EventHandler(this.RecordIssue_Click);
            this.recordIssue.MouseHover += new System.EventHandler(this.RecordIssue_MouseHover);
            this.recordIssue.MouseLeave += new System.EventHandler(this.RecordIssue_MouseLeave);
            // 
            // sendSdpLogs
            // 
            this.sendSdpLogs.SetSubtitle("Send SDP Logs to Support");
            this.sendSdpLogs.SetFreeText("Send SDP logs to support team");
            this.sendSdpLogs.SetButtonText("Send SDP Logs");
            this.sendSdpLogs.Click += new System.EventHandler(this.SendSdpLogs_Click);
            // 
            // sendEppLogs
            // 
            this.sendEppLogs.SetSubtitle("Send EPP Logs to Support");
            this.sendEppLogs.SetFreeText("Send EPP logs to support team");
            this.sendEppLogs.SetButtonText("Send EPP Logs");
            this.sendEppLogs.Click += new System.EventHandler(this.SendEppLogs_Click);
            // 
            // clearCookies
            // 
            this.clearCookies.SetSubtitle("Clear Cache");
            this.clearCookies.SetFreeText("Clear your cookies and cache");
            this.clearCookies.SetButtonText("Clear Cache");
            this.clearCookies.Click += new System.EventHandler(this.ClearCookies_Click);
            // 
            // upgradeAvailable
            // 
            this.upgradeAvailable.SetSubtitle("Update Available");
            this.upgradeAvailable.SetFreeText("New version is avialable to download");
            this.upgradeAvailable.SetButtonText("Download Now");
            this.upgradeAvailable.Click += new System.EventHandler(this.UpgradeAvailable_Click);
            // 
            // checkForUpgrade
            // 
            this.checkForUpgrade.SetSubtitle("Check For Update");
            this.checkForUpgrade.SetFreeText("Check if a new version of PrinoRix is available for you");
            this.checkForUpgrade.SetButtonText("Check Now");
            this.checkForUpgrade.Click += new System.EventHandler(this.CheckForNewVersion_Click);
            // 
            // SupportScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.scrollablePanel);
            this.Name = "SupportScreen";
            this.Size = new System.Drawing.Size(380, 650);
            this.ResumeLayout(false);

        }
        #endregion

        #region controls
        private Controls.Buttons.MinimizeButton minimizeButton1;
        private System.Windows.Forms.Label labelTitle;
        private UsersScrollablePanel scrollablePanel;
        private SupportItem upgradeAvailable;
        private SupportItem checkForUpgrade;
        private SupportItem recordIssue;
        private SupportItem sendSdpLogs;
        private SupportItem sendEppLogs;
        private SupportItem runDiagnostics;
        private SupportItem needHelp;
        private SupportItem clearCookies;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
