/*
 * Shows the user list as SDP credentials or VDI sessions in a scrollable panel, and locks or
 * unlocks editing as connection-state events arrive through EventManager. The constructor
 * subscribes handlers, and every state event ends in EnableControlsImp. That method stores
 * controlsEnabled, toggles the add button and title, shows the matching notification, then calls
 * enableManualPopSelection, which decides whether the panel is enabled and how the Save button
 * looks. The handlers share four flags: controlsEnabled, bypassEnabled,
 * enableManualPopSelectionFeature and _alwaysOnAllowUserSwitch. Calls from other threads are
 * marshalled to the UI thread, and the panel is cleared and refilled each time the screen is
 * attached to a parent.
 */
#region using

using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using Proto;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AppState = Proto.SdpClientEnums.AppState;

#endregion

namespace DraroTix.Screens
{
    public partial class UsersScreen : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by the EnableManualPopSelectionFeature event; while true the panel stays
        /// enabled and the Save button is shown.
        /// </summary>
        private bool enableManualPopSelectionFeature = false;
        /// <summary>
        /// Toggled by Request_Bypass and Request_StopBypass; in always-on mode it picks the Save
        /// label and, when user switching is allowed, forces the list enabled.
        /// </summary>
        private bool bypassEnabled = false;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton pbtnAddUser;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton pbtnSaveManualPop;
        /// <summary>
        /// Starts false in always-on mode, and every EnableControlsImp call in that mode sets it to
        /// false again.
        /// </summary>
        private bool controlsEnabled = !AccountsManager.Instance.AlwaysOnMode;
        /// <summary>
        /// Cached copy of ConnectionManager.AlwaysOnAllowUserSwitch; StateUpdate refreshes it only
        /// when the live value differs.
        /// </summary>
        private bool _alwaysOnAllowUserSwitch = true;

        #region Constructor

        public UsersScreen()
        {
            this.RegisterAsserts();

            InitializeComponent();
            // Save starts disabled; only a setSaveButton call with true enables it.
            pbtnSaveManualPop.Enabled = false;

            this.labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, GraphicsUnit.Pixel);
            this.disconnectNotification.Font = new Font("Segoe UI", 15, FontStyle.Regular, GraphicsUnit.Pixel);
            this.neverOffNotification.Font = new Font("Segoe UI", 15, FontStyle.Regular, GraphicsUnit.Pixel);
            this.neverOffNotification2.Font = new Font("Segoe UI", 12, FontStyle.Bold, GraphicsUnit.Pixel);

            // Connecting, connected and authenticating states lock editing, while disconnected and
            // pre-login states unlock it.
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, DisableControls);
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, DisableControls);
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, EnableControls);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, EnableControls);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLoginAuthenticatingUser, DisableControls);
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, DisableControls);
            EventManager.Instance.Subscribe(GuiEvents.Request_Bypass, BypassEnabled);
            EventManager.Instance.Subscribe(GuiEvents.Request_StopBypass, BypassDisabled);
            EventManager.Instance.Subscribe(GuiEvents.SetGUIAlwaysOnLock, RefreshControls);
            EventManager.Instance.Subscribe(GuiEvents.VDISessionList, UpdateVdiSessionList);
            EventManager.Instance.Subscribe(GuiEvents.EnableManualPopSelectionFeature, EnableManualPopSelectionFeature);
            EventManager.Instance.Subscribe(GuiEvents.EnableSaveButton, EnableSaveButton);
            EventManager.Instance.Subscribe(GuiEvents.Statistic_Update, StateUpdate);
        }

        /// <summary>
        /// Tells whether saving a manual pop should also reconnect. Outside always-on mode it is
        /// true while controls are locked, for example after State_Connected sets controlsEnabled
        /// to false. In always-on mode it is true whenever no bypass is active.
        /// </summary>
        private bool manualPopSelectionFeatureAllowReconnect
        {
            get
            {
                if (!AccountsManager.Instance.AlwaysOnMode)
                {
                    return !controlsEnabled;
                }
                else
                {
                    return !bypassEnabled;
                }
            }
        }

        private void BypassEnabled(object data)
        {
            bypassEnabled = true;
        }

        private void BypassDisabled(object data)
        {
            bypassEnabled = false;
        }

        /// <summary>
        /// An argument that is not a bool is ignored, so the feature flag and the Save state can be
        /// updated separately; the panel itself is not re-evaluated until the next
        /// enableManualPopSelection.
        /// </summary>
        private void EnableManualPopSelectionFeature(object featureEnabled, object popChanged)
        {
            if (featureEnabled is bool)
            {
                enableManualPopSelectionFeature = (bool)featureEnabled;
            }

            if (popChanged is bool)
            {
                setSaveButton((bool)popChanged);
            }
        }

        /// <summary>
        /// Null keeps the current Enabled value and only refreshes the label and visibility. The
        /// label is recomputed on each call, so it reflects the bypass and lock state at that
        /// moment.
        /// </summary>
        private void setSaveButton(bool? enable)
        {
            pbtnSaveManualPop.Enabled = enable ?? pbtnSaveManualPop.Enabled;

            if (enableManualPopSelectionFeature)
            {
                pbtnSaveManualPop.LabelText = manualPopSelectionFeatureAllowReconnect ? "Save && Reconnect" : "Save";
                pbtnSaveManualPop.Visible = true;
                pbtnSaveManualPop.BringToFront();
            }
            else
            {
                pbtnSaveManualPop.Visible = false;
            }
        }

        private void EnableSaveButton(object sender, object data)
        {
            if (data is bool)
            {
                setSaveButton((bool)data);
            }
        }

        /// <summary>
        /// Acts only when the allow-user-switch flag has actually changed. From a non-UI thread it
        /// posts itself with BeginInvoke, so the publishing thread does not wait.
        /// </summary>
        private void StateUpdate(object obj, object data)
        {
            if (!InvokeRequired)
            {
                var alwaysOnAllowUserSwitch = ConnectionManager.Instance.AlwaysOnAllowUserSwitch;

                if (_alwaysOnAllowUserSwitch != alwaysOnAllowUserSwitch)
                {
                    _alwaysOnAllowUserSwitch = alwaysOnAllowUserSwitch;
                    if (AccountsManager.Instance.AlwaysOnMode)
                    {
                        // Outside bypass, a flag change is stored but the
                        // panel is not touched until the next enableManualPopSelection.
                        if (bypassEnabled)
                        {
                            usersScrollablePanel1.Enabled = _alwaysOnAllowUserSwitch;
                        }
                    }
                }
            }
            else
            {
                try
                {
                    BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                    {
                        StateUpdate(obj, data);
                    }));
                }
                catch { }
            }
        }
        /// <summary>
        /// Bypass, while user switching is allowed, turns the list on even
        /// when the caller asked to disable it.
        /// </summary>
        private void enableManualPopSelection(bool enable)
        {
            // Worked case: enable false, switching allowed, bypass on gives enabled true; with
            // switching disallowed the caller's value passes through unchanged.
            bool enabled = enable;

            if (_alwaysOnAllowUserSwitch)
            {
                if (bypassEnabled)
                {
                    enabled = true;
                }
            }

            // Publishes controlsEnabled rather than the adjusted value, so listeners see the lock
            // state without the bypass override.
            EventManager.Instance.publish(GuiEvents.UpdateWithUsersPanelState, this, controlsEnabled);

            if (enableManualPopSelectionFeature)
            {
                usersScrollablePanel1.Enabled = true; //Always enabled when enableManualPopSelectionFeature is true
                // With the feature on, the panel itself stays usable and the adjusted value is
                // handed to SetUserControlsForManualPopSelection listeners to lock individual
                // rows.
                EventManager.Instance.publish(GuiEvents.SetUserControlsForManualPopSelection, enabled);
                setSaveButton(null); //just refresh button state - don't change its enabled state
            }
            else
            {
                usersScrollablePanel1.Enabled = enabled;
                // With the feature off, setSaveButton hides the Save button as well as disabling
                // it.
                setSaveButton(false);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Every lock change passes through here, and always-on mode forces false whatever the
        /// argument. controlsEnabled must be stored before enableManualPopSelection runs, because
        /// the reconnect property read for the Save label depends on it. Cross-thread calls use the
        /// blocking Invoke.
        /// </summary>
        private void EnableControlsImp(bool enable = true)
        {
            if (!InvokeRequired)
            {
                if (AccountsManager.Instance.AlwaysOnMode)
                {
                    enable = false;
                }

                controlsEnabled = enable;

                // hide parts that are irrelevant for VDI
                if (!AccountsManager.Instance.isVdiMode())
                {
                    // In VDI mode the add button is never placed on the screen and the title shows
                    // the session heading, so neither is toggled.
                    pbtnAddUser.Enabled = enable;
                    labelTitle.Visible = enable;
                }

                // A notification is shown exactly when editing is locked.
                ShowNotification(!(enable));
                enableManualPopSelection(enable);
            }
            else
            {
                try
                {
                    Invoke(new System.Windows.Forms.MethodInvoker(delegate
                    {
                        EnableControlsImp(enable);
                    }));
                }
                catch { }
            }
        }
        #endregion
        #region Internal Methods
        private void DisableControls(object obj)
        {
            EnableControlsImp(false);
        }
        private void EnableControls(object obj, object data)
        {
            EnableControlsImp(true);
        }
        /// <summary>
        /// All three labels are hidden first, so moving between always-on and normal mode never
        /// leaves the other message showing. Always-on then shows its two-line pair, and other
        /// modes show the disconnect hint. The finally block keeps ResumeLayout running on the
        /// early return too.
        /// </summary>
        private void ShowNotification(bool show)
        {
            this.SuspendLayout();
            try
            {
                List<NotificationLabel> notificationsControls = new List<NotificationLabel>();
                notificationsControls.Add(disconnectNotification);
                notificationsControls.Add(neverOffNotification);
                notificationsControls.Add(neverOffNotification2);

                foreach (var notificationControl in notificationsControls)
                {
                    notificationControl.Visible = false;
                }

                if (false == show)
                {
                    return;
                }

                if (AccountsManager.Instance.AlwaysOnMode)
                {
                    neverOffNotification.Visible = true;
                    neverOffNotification2.Visible = true;
                }
                else
                {
                    disconnectNotification.Visible = true;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Runs on SetGUIAlwaysOnLock and derives the lock from the service AppState instead of
        /// from the event data.
        /// </summary>
        public void RefreshControls(object sender)
        {
            if (!InvokeRequired)
            {
                var serviceState = ConnectionManager.Instance.ServiceCommunication.AppState;

                // Only Ready counts as editable; every other service state
                // locks the screen.
                var enable = (serviceState == AppState.Ready);

                EnableControlsImp(enable);
            }
            else
            {
                try
                {
                    Invoke(new System.Windows.Forms.MethodInvoker(delegate
                    {
                        RefreshControls(sender);
                    }));
                }
                catch { }
            }
        }

        /// <summary>
        /// The list is cleared and filled on the UI thread only; a call from another thread is
        /// marshalled there first.
        /// </summary>
        public void UpdateVdiSessionList(object data)
        {
            // Uses the blocking Invoke, so the caller waits until the list is rebuilt.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new System.Windows.Forms.MethodInvoker(delegate
                    {
                        UpdateVdiSessionList(data);
                    }));
                }
                catch { }
            }
            else
            {
                usersScrollablePanel1.ClearUsers();
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, "listing VDI sessions on Users screen");

                try
                {
                    VDISessionList sessions = null;

                    // The data may be the server message wrapper or the list itself. Anything else
                    // leaves sessions null; the resulting exception is caught and logged, and the
                    // panel stays empty after the clear above.
                    if (data is S2cVDISessionList)
                    {
                        sessions = (data as S2cVDISessionList).List;
                    }
                    else
                    {
                        sessions = data as VDISessionList;
                    }

                    foreach (VDISession session in sessions.List)
                    {
                        usersScrollablePanel1.AddUser(new VdiUser { VdiSession = session });
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Error, "couldn't extract VDI session list from protobuf: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Does not clear the panel; OnParentChanged clears it first. A row is checked when its
        /// index equals ui.Selected, so Selected 1 checks the second row and an out-of-range value
        /// checks none. Locking is then applied to the new rows.
        /// </summary>
        public void UpdateSdpUsersList()
        {
            var ui = AccountsManager.Instance.UICredentialList;
            for (int i = 0; i < ui.List.Count; i++)
            {
                var credentialsForUI = ui.List[i];
                var u = new User();
                u.Credentials = credentialsForUI;
                u.Checked = i == ui.Selected;
                usersScrollablePanel1.AddUser(u);
            }
            enableManualPopSelection(controlsEnabled);
        }

        /// <summary>
        /// Reads the session list stored in AccountsManager rather than from event data, without
        /// clearing or thread marshalling; OnParentChanged calls it on the UI thread after
        /// clearing.
        /// </summary>
        public void UpdateVdiSessionList()
        {
            foreach (VDISession session in AccountsManager.Instance.VDISessionList.List)
            {
                usersScrollablePanel1.AddUser(new VdiUser { VdiSession = session });
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The parent check is made under SyncScreen, and a detach returns here, so refilling
            // happens only when the screen is attached.
            lock (PrinoRixMainForm.SyncScreen)
            {
                if (null == this.Parent)
                {
                    return;
                }
            }
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            this.SuspendLayout();

            // We have to clear before adding any users (previos users might not exist anymiore)
            usersScrollablePanel1.ClearUsers();

            // users are added either from VDI sessions or from non VDI credentials
            {
                if (AccountsManager.Instance.isVdiMode())
                {
                    UpdateVdiSessionList();
                }
                else
                {
                    UpdateSdpUsersList();
                }
            }
            this.ResumeLayout(false);
        }
        #endregion

        #region UI Event Handlers

        private void pbtnAddUser_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + ": Add User button clicked");
            // Switches to the connect screen and then raises the add-user request with this screen
            // as the sender.
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect, MainParts.Screen_Users);
            EventManager.Instance.publish(GuiEvents.Request_ConnectAddUser, this);
        }

        private void pbtnSaveManualPop_Click(object sender, EventArgs e)
        {
            // Save is disabled at once and stays so until an EnableSaveButton or feature event
            // enables it again; the reconnect flag is computed at click time.
            setSaveButton(false);
            EventManager.Instance.publish(GuiEvents.ValidateManualPopIpAndReconnect, manualPopSelectionFeatureAllowReconnect);
        }

        #endregion
    }
}
