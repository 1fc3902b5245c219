/*
 * Keeps the tray icon, its tooltip, its context menu and the main window's visibility in step with
 * connection, bypass, session-expiry and network events. The private constructor builds the menu
 * once and subscribes handlers to the event manager. Most handlers first re-invoke themselves on
 * the main form's UI thread, then move the private connection-state field and set icons through
 * the theme manager. That state field and the session, re-auth, poor-wifi, no-network and
 * blacklist flags feed shared helpers that derive the icon, the Authenticate item, the access
 * status rows and the tooltip. Menu clicks publish request events instead of acting directly, and
 * a nested gate class limits repeated network balloons to one per incident and cooldown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using DraroTix.Properties;
using SdpAccessLevel = Proto.SdpClientEnums.SdpAccessLevel;

namespace DraroTix
{
    /// <summary>
    /// Statemachine for tray implementation
    /// </summary>
    public class TrayManager
    {
        #region defines

        /// <summary>
        /// Passed boxed to MinimizeToTray, which casts it back and only writes it to the log, so
        /// Show and Hide both just hide the window. Any other payload on the MinimizeToTray event
        /// fails that cast.
        /// </summary>
        public enum BalloonTip
        {
            Show,
            Hide
        }

        /// <summary>
        /// The default value is Disconnected, the first member, so a new instance starts there.
        /// Bypass is sticky: SetClosing, the non-office branch of SetDisconnected and the three
        /// pre-login setters leave it in place. Only SetConnecting, SetConnected, office-mode
        /// SetDisconnected, BypassEnabled, Request_StopBypass and SetTrustedNetwork move the state
        /// out of Bypass.
        /// </summary>
        private enum ConnectState
        {
            Disconnected,
            Connecting,
            Connected,
            Closing,
            Bypass,
            PreLogin,
            PreLoginAuthenticatingUser,
            AuthenticatedUserReturningToPreLogin
        }
        #endregion Enums

        #region Singleton
        /// <summary>
        /// The initializer runs the private constructor, which attaches the menu to the main form's
        /// notify icon and subscribes every handler. The main form singleton therefore has to be
        /// usable before this type is first touched.
        /// </summary>
        public static TrayManager Instance { get; set; } = new TrayManager();

        #endregion Singleton

        #region debug

        /// <summary>
        /// Passed with a trace level to every log call in this class.
        /// </summary>
        private static readonly System.Diagnostics.TraceSwitch _traceswitch = new System.Diagnostics.TraceSwitch("TrayManager", "TrayManager:");
        #endregion debug

        #region Private Variables

        //private variables
        private ConnectState _ConnectState;

        /// <summary>
        /// Created once in TrayManager_CreateMenu and never replaced. The handlers only change
        /// Visible, Enabled, Text and Image, so these fields are non-null after construction.
        /// </summary>
        private ContextMenuStrip mSystemTrayContextMenu;
        private ToolStripMenuItem mMenuHeader;
        private ToolStripMenuItem mMenuPrivateAccessStatus;
        private ToolStripMenuItem mMenuInternetAccessStatus;
        private ToolStripSeparator mMenuSeparatorHeader;
        private ToolStripMenuItem mTemporaryBypass;
        private ToolStripMenuItem mStopBypass;
        private ToolStripMenuItem mLanBlockBypass;
        private ToolStripMenuItem mStopLanBlockBypass;
        private ToolStripMenuItem mMenuConnect;
        private ToolStripMenuItem mMenuDisconnect;
        private ToolStripMenuItem mMenuAuthenticate;
        private ToolStripMenuItem mMenuOpen;
        private ToolStripSeparator mMenuSeparatorExit;
        private ToolStripMenuItem mMenuExit;

        /// <summary>
        /// Written by SessionWillExpire on the thread that raised the event, before that method
        /// hops to the UI thread, and read from UI-thread helpers. SetConnected clears it on
        /// entering Connected, and SetDisconnected and HideSessionWillExpire clear it too.
        /// </summary>
        private volatile bool _isSessionWillExpire;
        /// <summary>
        /// Recomputed from the state extra on every statistic update while Connected and reset in
        /// any other state. Together with _isSessionWillExpire it drives the Authenticate item, the
        /// warning icon and the "expires soon" status text.
        /// </summary>
        private volatile bool _sessionExpiredCanReauth;
        private string _popName;
        /// <summary>
        /// Holds the last non-null extra seen while Connected. UpdateAccessStatusItems stores it
        /// only after its connected check. Events that carry no extra, such as expiry or wifi
        /// changes, rebuild the rows and tooltip from it. It is not cleared on disconnect, so after
        /// a reconnect the previous session's values stand until a new update arrives.
        /// </summary>
        private S2cVPNStateExtra _lastStateExtra;
        /// <summary>
        /// Set only by UpdateAccessStatusItems: true when the private row shows the "expires soon"
        /// or expired text. The row's click handler reads it to decide whether a click starts
        /// re-authentication.
        /// </summary>
        private volatile bool _privateAccessNeedsAuth;
        #endregion Private Variables

        /// <summary>
        /// initialize the tray manager (including menus)
        /// </summary>
        private TrayManager()
        {
            // Both gates share the 60-second cooldown and show through showBalloonTipText. Their
            // lambdas read the registry switch and the resource text at each show, so a changed
            // setting takes effect without rebuilding the gate.
            _poorWifiBalloon = new IncidentBalloon(
                () => CytelioRegistry.Instance.ShowBalloonSignal,
                () => Resources.wifi_connection_poor + Environment.NewLine + Resources.wifi_connection_poor_detail,
                TimeSpan.FromSeconds(NetworkNotificationIntervalSeconds),
                showBalloonTipText);

            _noNetworkBalloon = new IncidentBalloon(
                () => CytelioRegistry.Instance.ShowBalloonNetwork,
                () => Resources.no_network_connection + Environment.NewLine + Resources.no_network_connection_detail,
                TimeSpan.FromSeconds(NetworkNotificationIntervalSeconds),
                showBalloonTipText);

            // Must run before the next lines, which set properties on items it creates, and before
            // any subscription, so that no handler can see a null menu item.
            TrayManager_CreateMenu();

            // Overrides the creation-time disabled Connect item, so the menu starts in the
            // Disconnected shape: Connect usable, Disconnect not.
            mMenuConnect.Enabled = true;
            mMenuDisconnect.Enabled = false;
            _isSessionWillExpire = false;
            _popName = null;

            //subscribe to bypass events
            EventManager.Instance.Subscribe(GuiEvents.BypassEnabled, BypassEnabled);
            // BypassEnabled and BypassDisabled report the outcome of a bypass request.
            // Request_StopBypass is also published by this class when the user ends bypass from
            // the menu.
            EventManager.Instance.Subscribe(GuiEvents.BypassDisabled, BypassDisabled);
            EventManager.Instance.Subscribe(GuiEvents.Request_StopBypass, Request_StopBypass);

            //subscribe to connect / disconnect events

            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, SetConnecting);
            // SetDisconnected, SessionWillExpire and UpdateState take a second data argument from
            // the event; the other handlers take only the payload.
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, SetConnected);
            EventManager.Instance.Subscribe(GuiEvents.State_Closing, SetClosing);
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, SetDisconnected);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, SetPreLogin);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLoginAuthenticatingUser, SetPreLoginAuthenticatingUser);
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, SetAuthenticatedUserReturningToPreLogin);
            EventManager.Instance.Subscribe(GuiEvents.BehindTrustedNetwork, SetTrustedNetwork);
            EventManager.Instance.Subscribe(GuiEvents.Statistic_Update, UpdateState);
            EventManager.Instance.Subscribe(GuiEvents.SetGUIAlwaysOnLock, SetGUIAlwaysOnLock);
            EventManager.Instance.Subscribe(GuiEvents.SetScreen, SetScreen);
            EventManager.Instance.Subscribe(GuiEvents.SessionWillExpireDelayed, SessionWillExpire);
            EventManager.Instance.Subscribe(GuiEvents.HideSessionWillExpireBanner, HideSessionWillExpire);
            EventManager.Instance.Subscribe(GuiEvents.WlanSignalQualityChanged, WlanSignalQualityChanged);
            EventManager.Instance.Subscribe(GuiEvents.Error_NoAdapter, NoNetworkErrorChanged);
            EventManager.Instance.Subscribe(GuiEvents.Show_BlacklistMsg, SiteBlacklistChanged);
            EventManager.Instance.Subscribe(GuiEvents.BringForward, BringForward);
            EventManager.Instance.Subscribe(GuiEvents.MinimizeToTray, MinimizeToTray);
            EventManager.Instance.Subscribe(GuiEvents.TemporaryShow, TemporaryShow);
            // The registry is checked once here, so enabling that IPC later has no effect on this
            // instance's subscriptions.
            if (CytelioRegistry.Instance.UsingEppIPC())
            {
                EventManager.Instance.Subscribe(GuiEvents.EppUserNotification, EppUserNotification);
            }
            EventManager.Instance.Subscribe(GuiEvents.SystemTheme_Changed, OnThemeChanged);
        }

        /// <summary>
        /// Sets a fixed tooltip and shows the payload as a balloon. A non-string payload becomes
        /// null and is dropped by showBalloonTipText. The tooltip stays until another handler
        /// rewrites it.
        /// </summary>
        private void EppUserNotification(object obj)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => EppUserNotification(obj)));
                return;
            }
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            PrinoRixMainForm.Instance.NotifyIcon.Text = "Cytelio Endpoint Protection";
            showBalloonTipText(obj as string);
        }

        /// <summary>
        /// Handles theme change by updating the tray icon
        /// </summary>
        private void OnThemeChanged(object obj)
        {
            // Re-invokes itself on the UI thread. Both the notify icon and the form icon are
            // reassigned, as at every icon change in this class, so the window icon follows the
            // tray icon.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => OnThemeChanged(obj)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": Theme changed, updating icons");

            // Update the current tray icon to match the new theme
            var themedIcon = ThemeManager.Instance.GetCurrentThemedIcon();
            PrinoRixMainForm.Instance.NotifyIcon.Icon = themedIcon;
            PrinoRixMainForm.Instance.Icon = themedIcon;
        }

        /// <summary>
        /// Set tray icon to close SDP tunnel 
        /// </summary>
        /// <param name="obj"></param>
        private void SetClosing(object obj)
        {
            //"violating" the current closing procedure/infrastructure/mess we do not want to change icon 
            //when setting bypass. 
            //otherwise we will have to track the bypass status more things into account.
            if (_ConnectState != ConnectState.Bypass)
                _ConnectState = ConnectState.Closing;
        }

        /// <summary>
        /// Set tray icon to show Session Will Expire
        /// </summary>
        /// <param name="obj">>Remaining time</param>
        /// <param name="data"></param>
        private void SessionWillExpire(object obj, object data)
        {
            // A TimeSpan with positive total seconds raises the warning. Zero or a negative value
            // clears the flag and restores the Connected icon. Any other payload only clears the
            // flag and leaves the icon alone. Example: 90 seconds makes the flag true and shows
            // the warning icon and balloon.
            if (obj != null && obj is TimeSpan timeSpan)
            {
                // A missing or non-bool data argument counts as false. The value only picks the
                // wording of the message; it does not set _sessionExpiredCanReauth.
                var canReauth = data is bool b && b;
                _isSessionWillExpire = timeSpan.TotalSeconds > 0;
                if (_isSessionWillExpire)
                {
                    var expirationMessage = (canReauth ? "Secured Private Access" : "Secured Access") + " will expire in " + Utils.FormatExpirationInterval(timeSpan);
                    Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": " + expirationMessage);
                    // The icon is set here without checking _ConnectState. While Connected, later
                    // calls to UpdateTrayIconForSessionState keep the warning icon as long as the
                    // flag stays set.
                    var warningIcon = ThemeManager.Instance.GetIcon(TrayIconType.ConnectedWarning);
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = warningIcon;
                    PrinoRixMainForm.Instance.Icon = warningIcon;

                    // SuppressExpirationNotification gates this balloon and the window pop-up at
                    // the end of the method, but not the icon or the menu updates.
                    if (!ConnectionManager.Instance.SuppressExpirationNotification)
                    {
                        showBalloonTipText(expirationMessage + "\r\nPlease Authenticate");
                    }
                }
                else
                {
                    // Reached when the remaining time is zero or negative.
                    var icon = ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                    PrinoRixMainForm.Instance.Icon = icon;
                }
            }
            else
            {
                _isSessionWillExpire = false;
            }

            // Control.Invoke is synchronous, so the Authenticate item and the status rows are
            // current before the window may be shown below.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() =>
                {
                    UpdateAuthenticateMenuVisibility();
                    UpdateAccessStatusItems();
                }));
            }
            else
            {
                UpdateAuthenticateMenuVisibility();
                UpdateAccessStatusItems();
            }

            // The window is shown non-temporarily, which also clears MinimizedMode.
            if (_isSessionWillExpire && !ConnectionManager.Instance.SuppressExpirationNotification)
            {
                TrayManager_ShowInNormalWindow();
            }
        }

        /// <summary>
        /// Called when background retoken cancels the session expiry warning.
        /// </summary>
        private void HideSessionWillExpire(object obj)
        {
            // Clears both re-auth flags, then refreshes the menu item, the icon and the rows in
            // that order. The rows fall back to _lastStateExtra. The next statistic update may set
            // _sessionExpiredCanReauth again from its extra.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => HideSessionWillExpire(obj)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod()?.Name ?? "");
            _isSessionWillExpire = false;
            _sessionExpiredCanReauth = false;
            UpdateAuthenticateMenuVisibility();
            UpdateTrayIconForSessionState();
            UpdateAccessStatusItems();
        }

        /// <summary>
        /// The blacklist and fail-open flags count only while connecting, or while disconnected
        /// outside office mode. In Connected, pre-login, closing or bypass states they are ignored.
        /// _noNetworkError is not gated by this check.
        /// </summary>
        private bool IsErrorBannerState() =>
            _ConnectState == ConnectState.Connecting ||
            (_ConnectState == ConnectState.Disconnected && !ConnectionManager.Instance.IsOfficeMode);

        /// <summary>
        /// Set when the service reports that the site is blacklisted.
        /// </summary>
        private bool _siteBlacklistError;

        /// <summary>
        /// Requires both the stored flag and an error-banner state, so a blacklist report received
        /// while connected shows only after a later disconnect or connect attempt.
        /// </summary>
        private bool IsSiteBlacklistError() =>
            _siteBlacklistError && IsErrorBannerState();

        /// <summary>
        /// Error state for Always-On fail-open disconnect. Not Site Blacklisted; uses the
        /// connection-error tray strings.
        /// </summary>
        private bool IsAlwaysOnFailOpenError() =>
            ConnectionManager.Instance.AlwaysOnFailOpenState && IsErrorBannerState();

        /// <summary>
        /// Set when no usable network adapter is reported.
        /// Flips the tray icon to the disconnected-error state.
        /// </summary>
        private volatile bool _noNetworkError;

        /// <summary>
        /// Any one condition gives the error icon. No-network counts in every state, while the
        /// other two need IsErrorBannerState.
        /// </summary>
        public TrayIconType GetDisconnectedIconType()
        {
            if (IsSiteBlacklistError() || _noNetworkError || IsAlwaysOnFailOpenError())
            {
                return TrayIconType.DisconnectedError;
            }
            return TrayIconType.Disconnected;
        }

        /// <summary>
        /// Priority is blacklist, then no network, then fail-open, then the plain text. Example:
        /// blacklisted and no network together give the blacklist text.
        /// </summary>
        private string GetDisconnectedTooltip()
        {
            if (IsSiteBlacklistError())
            {
                return "PrinoRix - Can't connect right now";
            }
            if (_noNetworkError)
            {
                return "PrinoRix - " + Resources.no_network_connection;
            }
            if (IsAlwaysOnFailOpenError())
            {
                return "PrinoRix - Connection error";
            }
            return "PrinoRix - Disconnected";
        }

        /// <summary>
        /// Acts only while one of the two disconnected icons is showing, as reported by the theme
        /// manager. Connected, warning and bypass icons are never overwritten here, and the icon is
        /// swapped only when the wanted type differs.
        /// </summary>
        private void UpdateDisconnectedErrorIcon()
        {
            var currentType = ThemeManager.Instance.CurrentIconType;
            if (currentType != TrayIconType.Disconnected &&
                currentType != TrayIconType.DisconnectedError)
            {
                return;
            }

            var wantedType = GetDisconnectedIconType();
            if (wantedType != currentType)
            {
                var icon = ThemeManager.Instance.GetIcon(wantedType);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                PrinoRixMainForm.Instance.Icon = icon;
            }
        }

        /// <summary>
        /// The flag is stored even during bypass, so GetDisconnectedIconType picks it up once
        /// bypass ends. A true value puts the error icon over whatever is shown, connected icons
        /// included. A false value only recomputes when the error icon is up, so a blacklist or
        /// fail-open error can keep it.
        /// </summary>
        private void NoNetworkErrorChanged(object obj)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => NoNetworkErrorChanged(obj)));
                return;
            }

            // A non-bool payload is ignored and leaves the flag unchanged.
            if (!(obj is bool noNetwork))
            {
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Info, $"{MethodBase.GetCurrentMethod()?.Name}: noNetwork={noNetwork}");

            _noNetworkError = noNetwork;

            if (_ConnectState == ConnectState.Bypass)
            {
                // While in bypass the tray icon must stay on bypass - handled when bypass ends.
                return;
            }

            if (noNetwork)
            {
                var icon = ThemeManager.Instance.GetIcon(TrayIconType.DisconnectedError);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                PrinoRixMainForm.Instance.Icon = icon;
                PrinoRixMainForm.Instance.NotifyIcon.Text = GetDisconnectedTooltip();
            }
            else if (ThemeManager.Instance.CurrentIconType == TrayIconType.DisconnectedError)
            {
                UpdateDisconnectedErrorIcon();
                PrinoRixMainForm.Instance.NotifyIcon.Text = GetDisconnectedTooltip();
            }
        }

        /// <summary>
        /// A repeat of the current value returns early without logging. Icon and tooltip are
        /// refreshed only while a disconnected icon is showing; otherwise the flag waits for the
        /// next SetDisconnected or icon recompute.
        /// </summary>
        private void SiteBlacklistChanged(object obj)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SiteBlacklistChanged(obj)));
                return;
            }

            if (!(obj is bool blacklisted) || blacklisted == _siteBlacklistError)
            {
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Info,
                $"{MethodBase.GetCurrentMethod()?.Name}: blacklisted={blacklisted}");

            _siteBlacklistError = blacklisted;

            var currentType = ThemeManager.Instance.CurrentIconType;
            if (currentType == TrayIconType.Disconnected ||
                currentType == TrayIconType.DisconnectedError)
            {
                UpdateDisconnectedErrorIcon();
                PrinoRixMainForm.Instance.NotifyIcon.Text = GetDisconnectedTooltip();
            }
        }

        /// <summary>
        /// Called when wlan signal quality changed
        /// show ! (exclamation mark) on the tray-icon if there is a poor signal quality (e.g. poor wifi-signal)
        /// </summary>
        /// <param name="obj"></param>
        private void WlanSignalQualityChanged(object obj)
        {
            // Only Poor sets the warning; every other quality clears it. The icon is recomputed
            // first, then the tooltip.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => WlanSignalQualityChanged(obj)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod()?.Name ?? "");

            if (obj != null && obj is WlanSignalQuality.QualityType quality)
            {
                _poorWifiWarning = quality == WlanSignalQuality.QualityType.Poor;
                UpdateTrayIconForSessionState();
                UpdateTrayTooltip();
                // UpdateTrayTooltip returns early outside Connected, so the office-mode
                // disconnected tooltip is written here. The matching icon comes from the first
                // branch of UpdateTrayIconForSessionState.
                if (_ConnectState == ConnectState.Disconnected &&
                    ConnectionManager.Instance.IsOfficeMode &&
                    CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
                {
                    var officeTooltip = "PrinoRix";
                    if (_poorWifiWarning)
                    {
                        officeTooltip += " - Poor Wifi";
                    }

                    PrinoRixMainForm.Instance.NotifyIcon.Text = officeTooltip;
                }
            }
        }

        /// <summary>
        /// The service ensures that the command comes from the right process.
        /// This function just handles the minimized mode for a newly selected screen.
        /// </summary>
        /// <param name="screen">The Screen that was selected</param>
        private void SetScreen(object screen)
        {
            // Nothing happens unless minimized mode is on, and this check runs before the
            // UI-thread hop. The payload must unbox to MainParts for the casts below.
            if (MinimizedMode)
            {
                if (PrinoRixMainForm.Instance.InvokeRequired)
                {
                    PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SetScreen(screen)));
                    return;
                }

                //if bypass/enter code screen then get out of minimized mode if we need to
                //wrong or bypass login or program start:
                if ((MainParts)screen == MainParts.Screen_Browser ||
                    ((MainParts)screen == MainParts.Screen_Connect && !AccountsManager.Instance.HaveSelectedUser))
                {
                    // A temporary show leaves MinimizedMode set, so a later SetScreen for another
                    // screen goes to the branch below and hides the window again.
                    TrayManager_ShowInNormalWindow(true);
                }
                else if (PrinoRixMainForm.Instance.Visible)
                {
                    //Do not leave the app window open in minimized mode:
                    MinimizeToTray(BalloonTip.Hide);
                }
            }
        }

        #region Menu controls

        /// <summary>
        /// Set GUI always on state
        /// </summary>
        /// <param name="obj">is always on</param>
        private void SetGUIAlwaysOnLock(object obj)
        {
            // The payload is ignored and the state is read from the managers. On a trusted network
            // the bypass items are hidden and Connect and Disconnect are shown even under
            // always-on. Exit hides whenever either always-on source is set, trusted or not.
            // mStopBypass is left as it is on the untrusted branch.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            var alwaysOn = AccountsManager.Instance.AlwaysOnMode || ConnectionManager.Instance.EffectiveAlwaysOn;
            if (ConnectionManager.Instance.BehindTrustedNetwork)
            {
                mTemporaryBypass.Visible = mStopBypass.Visible = false;
                mMenuConnect.Visible = mMenuDisconnect.Visible = true;
            }
            else
            {
                mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
                mMenuConnect.Visible = mMenuDisconnect.Visible = !alwaysOn;
            }
            mMenuExit.Visible = !alwaysOn;
        }

        /// <summary>
        /// Set menu items to connecting.
        /// </summary>
        /// <param name="param">(ignored)</param>
        private void SetConnecting(object param)
        {
            // Re-invokes itself on the UI thread when called from another thread.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SetConnecting(param)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            // Set unconditionally, so a pending Bypass state ends here. Connecting is also one of
            // the states in which the error-banner flags apply.
            _ConnectState = ConnectState.Connecting;
            mMenuConnect.Enabled = false;
            mMenuDisconnect.Enabled = true;
            mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
        }

        /// <summary>
        /// Set menu items to connected.
        /// </summary>
        /// <param name="param">(ignored)</param>
        private void SetConnected(object param)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SetConnected(param)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            // Detects entry into Connected. Example: Connecting then Connected resets the icon and
            // shows the balloon, while a repeated Connected event skips both and only refreshes
            // the tooltip.
            var transitionedToConnected = _ConnectState != ConnectState.Connected;
            _ConnectState = ConnectState.Connected;
            mMenuConnect.Enabled = false;
            mMenuDisconnect.Enabled = true;
            if (transitionedToConnected)
            {
                // Both flags are cleared on entry so a warning from an earlier session is not
                // carried over. The next statistic update may set _sessionExpiredCanReauth again.
                _isSessionWillExpire = false;
                _sessionExpiredCanReauth = false;
                var normalIcon = ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = normalIcon;
                PrinoRixMainForm.Instance.Icon = normalIcon;
                showConnectionBalloonTip("PrinoRix connected");
            }

            // On a trusted network both bypass items are hidden. Under always-on the items are
            // recomputed. Otherwise they keep whatever earlier handlers set.
            if (ConnectionManager.Instance.BehindTrustedNetwork)
            {
                mTemporaryBypass.Visible = mStopBypass.Visible = false;
            }
            else if (AccountsManager.Instance.AlwaysOnMode)
            {
                mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
                mStopBypass.Visible = false;
            }
            UpdateAuthenticateMenuVisibility();
            // UpdateAccessStatusItems ends with UpdateTrayTooltip unless the extra says the
            // session came through the office, so on entry the tooltip is refreshed through that
            // path.
            if (transitionedToConnected)
            {
                UpdateAccessStatusItems();
            }
            else
            {
                UpdateTrayTooltip();
            }
        }

        /// <summary>
        /// Set menu items to disconnected
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="isInTunnellessOfficeMode"></param>
        private void SetDisconnected(object param1, object isInTunnellessOfficeMode)
        {
            // The second argument marks tunnelless office mode. Only a boxed true selects that
            // branch; null or any other value takes the normal disconnect path.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SetDisconnected(param1, isInTunnellessOfficeMode)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            mMenuDisconnect.Enabled = false;
            _isSessionWillExpire = false;
            _popName = null;

            // as bool? yields null for a non-bool, and null compares unequal to true.
            if ((isInTunnellessOfficeMode as bool?) == true)
            {
                // In office mode the tray reports a connection and shows the Connected or warning
                // icon, while the state becomes Disconnected. Connect is enabled only when
                // ValidManualPop allows it.
                showConnectionBalloonTip("PrinoRix connected");
                var officeIcon = ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                var officeTooltip = "PrinoRix";
                if (_poorWifiWarning && CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
                {
                    officeIcon = ThemeManager.Instance.GetIcon(TrayIconType.ConnectedWarning);
                    officeTooltip += " - Poor Wifi";
                }

                PrinoRixMainForm.Instance.NotifyIcon.Icon = officeIcon;
                PrinoRixMainForm.Instance.Icon = officeIcon;
                PrinoRixMainForm.Instance.NotifyIcon.Text = officeTooltip;
                _ConnectState = ConnectState.Disconnected;
                mMenuConnect.Enabled = AccountsManager.Instance.ValidManualPop();
                mStopBypass.Visible = false;
            }
            else
            {
                // Connect is enabled even during bypass. In the Bypass state the bypass icon and
                // tooltip stay, and the error-aware icon and tooltip are applied only outside it.
                showConnectionBalloonTip("PrinoRix disconnected");
                mMenuConnect.Enabled = true;
                if (_ConnectState != ConnectState.Bypass)
                {
                    _ConnectState = ConnectState.Disconnected;
                    var disconnectedIcon = ThemeManager.Instance.GetIcon(GetDisconnectedIconType());
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = disconnectedIcon;
                    PrinoRixMainForm.Instance.Icon = disconnectedIcon;
                    PrinoRixMainForm.Instance.NotifyIcon.Text = GetDisconnectedTooltip();
                }
            }

            // With the state no longer Connected, this hides both status rows and shows the header
            // separator.
            UpdateAccessStatusItems();
        }

        /// <summary>
        /// Logs on the calling thread, then runs the body on the UI thread through
        /// InvokeIfRequired. The balloon is shown whatever the connection-balloon setting says. The
        /// icon is the plain disconnected one, not GetDisconnectedIconType, so error flags do not
        /// show in pre-login states.
        /// </summary>
        private void SetPreLogin(object sender)
        {
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            WinFormsUtils.InvokeIfRequired(PrinoRixMainForm.Instance, new MethodInvoker(() =>
            {
                mMenuConnect.Enabled = true;
                mMenuDisconnect.Enabled = false;
                showBalloonTipText(Resources.state_text_pre_login);

                if (_ConnectState != ConnectState.Bypass)
                {
                    _ConnectState = ConnectState.PreLogin;
                    var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                    PrinoRixMainForm.Instance.Icon = icon;
                    PrinoRixMainForm.Instance.NotifyIcon.Text = "PrinoRix - Disconnected";
                }
            }));
        }

        /// <summary>
        /// Like SetPreLogin, but Connect is disabled and Disconnect enabled while the user is being
        /// authenticated. Outside Bypass the icon stays the plain disconnected one.
        /// </summary>
        private void SetPreLoginAuthenticatingUser(object sender)
        {
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            WinFormsUtils.InvokeIfRequired(PrinoRixMainForm.Instance, new MethodInvoker(() =>
            {
                mMenuConnect.Enabled = false;
                mMenuDisconnect.Enabled = true;
                showBalloonTipText(Resources.state_text_pre_login_authenticating_user);

                if (_ConnectState != ConnectState.Bypass)
                {
                    _ConnectState = ConnectState.PreLoginAuthenticatingUser;
                    var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                    PrinoRixMainForm.Instance.Icon = icon;
                    PrinoRixMainForm.Instance.NotifyIcon.Text = "PrinoRix - Disconnected";
                }
            }));
        }

        /// <summary>
        /// Same menu and icon handling as SetPreLoginAuthenticatingUser, with its own balloon text
        /// and state value.
        /// </summary>
        private void SetAuthenticatedUserReturningToPreLogin(object sender)
        {
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            WinFormsUtils.InvokeIfRequired(PrinoRixMainForm.Instance, new MethodInvoker(() =>
            {
                mMenuConnect.Enabled = false;
                mMenuDisconnect.Enabled = true;
                showBalloonTipText(Resources.state_text_authenticated_user_returning_to_pre_login);

                if (_ConnectState != ConnectState.Bypass)
                {
                    _ConnectState = ConnectState.AuthenticatedUserReturningToPreLogin;
                    var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
                    PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                    PrinoRixMainForm.Instance.Icon = icon;
                    PrinoRixMainForm.Instance.NotifyIcon.Text = "PrinoRix - Disconnected";
                }
            }));
        }

        /// <summary>
        /// Both branches require always-on mode, so without it this handler changes nothing.
        /// Trusted: a Bypass state drops to Disconnected with its icon, bypass items hide, and
        /// Connect and Disconnect show. Untrusted: during bypass only End Temporary Bypass shows;
        /// otherwise Temporary Bypass follows bypassRequestAllowed, and Connect and Disconnect
        /// hide.
        /// </summary>
        private void SetTrustedNetwork(object sender)
        {
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            WinFormsUtils.InvokeIfRequired(PrinoRixMainForm.Instance, new MethodInvoker(() =>
            {
                if (ConnectionManager.Instance.BehindTrustedNetwork)
                {
                    if (AccountsManager.Instance.AlwaysOnMode)
                    {
                        if (_ConnectState == ConnectState.Bypass)
                        {
                            _ConnectState = ConnectState.Disconnected;
                            var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
                            PrinoRixMainForm.Instance.Icon = PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                        }

                        mTemporaryBypass.Visible = mStopBypass.Visible = false;
                        mMenuConnect.Visible = mMenuDisconnect.Visible = true;
                    }
                }
                else if (AccountsManager.Instance.AlwaysOnMode)
                {
                    if (_ConnectState == ConnectState.Bypass)
                    {
                        mTemporaryBypass.Visible = false;
                        mStopBypass.Visible = true;
                    }
                    else
                    {
                        mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
                        mStopBypass.Visible = false;
                    }

                    mMenuConnect.Visible = mMenuDisconnect.Visible = false;
                }
            }));
        }

        //Tray menu
        private void UpdateState(object sender, object data)
        {
            // The sender must unbox to AppState. A null or differently typed data argument becomes
            // a null extra, which the update treats as "no state information".
            var extra = data as S2cVPNStateExtra;
            TrayManager_UpdateConnectionState((Proto.SdpClientEnums.AppState)sender, extra);
        }

        #endregion Menu controls

        /// <summary>
        /// Set to true by the Exit handler just before the main form is closed.
        /// </summary>
        public bool ClosingNotToTray { get; set; }

        /// <summary>
        /// Set by MinimizeToTray and cleared only by a non-temporary show. SetScreen reads it to
        /// decide whether to re-hide the window.
        /// </summary>
        public bool MinimizedMode { get; set; }

        #region Tray manager implementation

        /// <summary>
        /// Create context menu items and create menu with related icon
        /// </summary>
        private void TrayManager_CreateMenu()
        {
            // The circle images must exist before they are assigned to the status rows below.
            CreateStatusIcons();
            //create context menu items
            mSystemTrayContextMenu = new ContextMenuStrip();
            mMenuHeader = new ToolStripMenuItem();
            mMenuPrivateAccessStatus = new ToolStripMenuItem();
            mMenuInternetAccessStatus = new ToolStripMenuItem();
            mMenuSeparatorHeader = new ToolStripSeparator();
            mTemporaryBypass = new ToolStripMenuItem();
            mStopBypass = new ToolStripMenuItem();
            mLanBlockBypass = new ToolStripMenuItem();
            mStopLanBlockBypass = new ToolStripMenuItem();
            mMenuConnect = new ToolStripMenuItem();
            mMenuDisconnect = new ToolStripMenuItem();
            mMenuAuthenticate = new ToolStripMenuItem();
            mMenuOpen = new ToolStripMenuItem();
            mMenuSeparatorExit = new ToolStripSeparator();
            mMenuExit = new ToolStripMenuItem();

            //fill context menu items
            var connectMenuVisible = ConnectionManager.Instance.BehindTrustedNetwork || !AccountsManager.Instance.AlwaysOnMode;
            // True when Always-On is off at both levels. It controls Exit and its separator, as in
            // SetGUIAlwaysOnLock.
            var exitMenuVisible = !AccountsManager.Instance.AlwaysOnMode && !ConnectionManager.Instance.EffectiveAlwaysOn;

            // The header text is shown in bold, using a font built from the item's default.
            // Clicking it opens the window, like the Open item does.
            mMenuHeader.Text = "PrinoRix";
            mMenuHeader.Enabled = true;
            mMenuHeader.Visible = true;
            mMenuHeader.Font = new Font(mMenuHeader.Font, FontStyle.Bold);
            mMenuHeader.Click += TrayManager_MenuOpen_Click;

            mMenuPrivateAccessStatus.Text = "Secured Private Access";
            mMenuPrivateAccessStatus.Enabled = true;
            mMenuPrivateAccessStatus.Visible = false;
            // Starts hidden. UpdateAccessStatusItems sets its text, image and visibility once
            // connected. Clicks start re-authentication only while _privateAccessNeedsAuth is
            // true.
            mMenuPrivateAccessStatus.Image = _greenCircleIcon;
            mMenuPrivateAccessStatus.Click += TrayManager_mMenuPrivateAccessStatus_Click;

            mMenuInternetAccessStatus.Text = "Secured Internet Access";
            mMenuInternetAccessStatus.Enabled = true;
            mMenuInternetAccessStatus.Visible = false;
            // Unlike the private row, this row has no click handler.
            mMenuInternetAccessStatus.Image = _greenCircleIcon;

            mMenuSeparatorHeader.Visible = false;

            mTemporaryBypass.Text = "Temporary Bypass";
            mTemporaryBypass.Click += StartTemporaryBypass_Click;
            mTemporaryBypass.Enabled = true;
            // End Temporary Bypass starts hidden and disabled. Only BypassEnabled enables it.
            mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();

            mStopBypass.Text = "End Temporary Bypass";
            mStopBypass.Click += StopTemporaryBypass_Click;
            mStopBypass.Enabled = false;
            mStopBypass.Visible = false;

            // Both LAN items stay hidden until a statistic update reports that the user LAN bypass
            // is allowed.
            mLanBlockBypass.Text = "Allow Partial Bypass";
            mLanBlockBypass.Click += UserLanBypass;
            mLanBlockBypass.Enabled = true;
            mLanBlockBypass.Visible = false;

            mStopLanBlockBypass.Text = "Resume Full Protection";
            mStopLanBlockBypass.Click += EndUserLanBypass;
            mStopLanBlockBypass.Enabled = true;
            mStopLanBlockBypass.Visible = false;

            mMenuConnect.Text = "Connect";
            mMenuConnect.Click += TrayManager_mMenuConnect_Click;
            // Created disabled. The constructor enables it right after this method returns.
            mMenuConnect.Enabled = false;
            mMenuConnect.Visible = connectMenuVisible;

            mMenuDisconnect.Text = "Disconnect";
            mMenuDisconnect.Click += TrayManager_mMenuDisconnect_Click;
            mMenuDisconnect.Enabled = false;
            mMenuDisconnect.Visible = connectMenuVisible;

            mMenuAuthenticate.Text = "Authenticate";
            mMenuAuthenticate.Click += TrayManager_mMenuAuthenticate_Click;
            // Hidden and disabled until UpdateAuthenticateMenuVisibility finds a session needing
            // re-authentication.
            mMenuAuthenticate.Enabled = false;
            mMenuAuthenticate.Visible = false;

            mMenuOpen.Text = "Open PrinoRix";
            mMenuOpen.Click += TrayManager_MenuOpen_Click;

            mMenuSeparatorExit.Visible = exitMenuVisible;

            mMenuExit.Text = "Exit";
            mMenuExit.Click += TrayManager_MenuExit_Click;
            mMenuExit.Visible = exitMenuVisible;

            // The array order is the order the items appear in the menu, from top to bottom.
            mSystemTrayContextMenu.Items.AddRange(new ToolStripItem[]
            {
                mMenuHeader,
                mMenuPrivateAccessStatus,
                mMenuInternetAccessStatus,
                mMenuSeparatorHeader,
                mTemporaryBypass,
                mStopBypass,
                mLanBlockBypass,
                mStopLanBlockBypass,
                mMenuConnect,
                mMenuDisconnect,
                mMenuAuthenticate,
                mMenuOpen,
                mMenuSeparatorExit,
                mMenuExit
            });

            //assign menu to tray icon
            PrinoRixMainForm.Instance.NotifyIcon.ContextMenuStrip = mSystemTrayContextMenu;

            //set default icon
            var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
            PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
            // Both icons are set together here, as everywhere else in this class.
            PrinoRixMainForm.Instance.Icon = icon; //since we set the showInTaskBar to false on the startup
            PrinoRixMainForm.Instance.NotifyIcon.Text = "PrinoRix - Disconnected";
        }

        #endregion Tray manager implementation

        /// <summary>
        /// The fields are static and ??= builds each image only once per process, whatever the
        /// number of instances.
        /// </summary>
        private static void CreateStatusIcons()
        {
            _greenCircleIcon ??= CreateCircleIcon(Color.FromArgb(76, 175, 80));
            _orangeCircleIcon ??= CreateCircleIcon(Color.FromArgb(255, 180, 0));
            _redCircleIcon ??= CreateCircleIcon(Color.FromArgb(244, 67, 54));
        }

        /// <summary>
        /// Draws the circle at 48 px and scales it down to 16 px with bicubic filtering, so its
        /// edge becomes partially transparent pixels. Worked numbers: diameter 48 − 2×2 = 44 px,
        /// and the one-third downscale gives about a 14.7 px circle with about a 0.7 px margin.
        /// </summary>
        private static Image CreateCircleIcon(Color color)
        {
            const int iconSize = 48;
            const int menuIconSize = 16;
            using var source = new Bitmap(iconSize, iconSize, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(source))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.Clear(Color.Transparent);
                const int margin = 2;
                var diameter = iconSize - (margin * 2);
                using var brush = new SolidBrush(color);
                graphics.FillEllipse(brush, margin, margin, diameter, diameter);
            }

            // Not in a using block because it is returned. The menu items keep it, and nothing
            // here disposes it.
            var bitmap = new Bitmap(menuIconSize, menuIconSize, PixelFormat.Format32bppArgb);
            using var scaledGraphics = Graphics.FromImage(bitmap);
            scaledGraphics.SmoothingMode = SmoothingMode.HighQuality;
            scaledGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            scaledGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            scaledGraphics.CompositingQuality = CompositingQuality.HighQuality;
            scaledGraphics.Clear(Color.Transparent);
            scaledGraphics.DrawImage(source, 0, 0, menuIconSize, menuIconSize);
            return bitmap;
        }

        #region Private -> reaction that are connected with events.
        /// <summary>
        /// When the request to stop bypass is received, make appropriate changes to the tray icon and menu
        /// </summary>
        /// <param name="obj"></param>
        private void Request_StopBypass(object obj)
        {
            // Since TrayManager_StopBypass publishes this same event, a stop from the tray menu
            // can also arrive here. The menu handling mirrors that method. The icon is set to the
            // plain disconnected one whatever the state or error flags are.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => Request_StopBypass(obj)));
                return;
            }

            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            bool alwaysOn;
            if (ConnectionManager.Instance.BehindTrustedNetwork)
            {
                mTemporaryBypass.Visible = mStopBypass.Visible = false;
                alwaysOn = false;
            }
            else
            {
                alwaysOn = AccountsManager.Instance.AlwaysOnMode;
                mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
                mStopBypass.Visible = false;
            }

            mMenuConnect.Visible = !alwaysOn;
            mMenuDisconnect.Visible = !alwaysOn;
            // Only Bypass moves to Disconnected. Other states keep their value, even though the
            // disconnected icon is set below.
            if (_ConnectState == ConnectState.Bypass)
            {
                _ConnectState = ConnectState.Disconnected;
            }
            var icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
            PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
            PrinoRixMainForm.Instance.Icon = icon;
        }

        /// <summary>
        /// When Bypass is successfully disabled, hide tray-icon bypass-option
        /// </summary>
        /// <param name="obj"></param>
        private void BypassDisabled(object obj)
        {
            // Shows the main window if it is hidden, then asks through a modal cancel/retry dialog
            // placed 40 px right and 128 px below the window's top-left corner. Temporary Bypass
            // is re-evaluated once the dialog closes. A window that was hidden before is hidden
            // again, and an OK result opens the code entry form again.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => BypassDisabled(obj)));
                return;
            }
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            mTemporaryBypass.Visible = false;

            var wasHidden = !PrinoRixMainForm.Instance.Visible;
            if (!PrinoRixMainForm.Instance.Visible)
            {
                PrinoRixMainForm.Instance.Show();
                PrinoRixMainForm.Instance.WindowState = FormWindowState.Normal;
            }
            var msgform = new CancelRetryForm
            {
                FirstButtonText = Resources.cancel,
                SecondButtonText = Resources.retry,
                Caption = Resources.bypass_caption_wrong_code,
                Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128)
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(msgform);
            mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();

            if (wasHidden)
            {
                Instance.MinimizeToTray(BalloonTip.Hide);
            }

            if (msgform.DialogResult == DialogResult.OK)
            {
                //show bypass form:
                ShowBypassVerificationCodeForm();
            }
        }

        /// <summary>
        /// When bypass enabled, switch tray-icon and hide bypass-start-option
        /// </summary>
        /// <param name="obj"></param>
        private void BypassEnabled(object obj)
        {
            // Forces Bypass whatever the previous state was, so later closing, disconnect or
            // pre-login events keep the bypass icon. Publishes State_Bypass with MainParts.None
            // for other listeners.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => BypassEnabled(obj)));
                return;
            }
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            _ConnectState = ConnectState.Bypass;
            mTemporaryBypass.Visible = false;
            mStopBypass.Visible = true;
            mStopBypass.Enabled = true;

            var icon = ThemeManager.Instance.GetIcon(TrayIconType.Bypass);
            PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
            PrinoRixMainForm.Instance.Icon = icon;
            EventManager.Instance.publish(GuiEvents.State_Bypass, MainParts.None);
        }

        #endregion Private -> reaction that are connected with events.

        #region tray-menu-> click-event-handlers

        /// <summary>
        /// click on 'disconnect' menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayManager_mMenuDisconnect_Click(object sender, EventArgs e)
        {
            // The tray manager and this method's name travel with the request as its origin.
            EventManager.Instance.publish(GuiEvents.Request_Disconnect, this, MethodBase.GetCurrentMethod()?.Name);
        }

        /// <summary>
        /// click on 'connect' menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayManager_mMenuConnect_Click(object sender, EventArgs e)
        {
            // Publishes the connect request in the same form as the disconnect click above.
            EventManager.Instance.publish(GuiEvents.Request_Connect, this, MethodBase.GetCurrentMethod()?.Name);
        }

        /// <summary>
        /// click on 'authenticate' menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayManager_mMenuAuthenticate_Click(object sender, EventArgs e)
        {
            // Only the Connected state publishes the re-auth request. The item is shown only while
            // connected, but the state can change between opening the menu and clicking, so other
            // states are just logged.
            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod()?.Name + " Authenticate Clicked");
            if (_ConnectState == ConnectState.Connected)
            {
                EventManager.Instance.publish(GuiEvents.Request_Reauthenticate, this);
            }
            else
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Info, $"{MethodBase.GetCurrentMethod()?.Name} Authenticate Clicked: Ignored (ConnectState={_ConnectState})");
            }
        }

        /// <summary>
        /// Opens the authenticate flow when the status row shows an expired / re-auth badge (orange).
        /// </summary>
        private void TrayManager_mMenuPrivateAccessStatus_Click(object sender, EventArgs e)
        {
            // Only the "expires soon" and expired wordings make the row act as an Authenticate
            // item; the Active and Unavailable rows ignore clicks.
            if (_privateAccessNeedsAuth)
            {
                TrayManager_mMenuAuthenticate_Click(sender, e);
            }
        }

        /// <summary>
        /// click on Exit menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayManager_MenuExit_Click(object sender, EventArgs e)
        {
            // In Disconnected the app closes at once. In any other state, bypass and connecting
            // included, the user must confirm. Declining hides a window that was hidden before and
            // keeps running. Confirming publishes a disconnect and then closes.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            if (_ConnectState != ConnectState.Disconnected)
            {
                var wasHidden = !PrinoRixMainForm.Instance.Visible;
                if (!PrinoRixMainForm.Instance.Visible)
                {
                    PrinoRixMainForm.Instance.Show();
                    PrinoRixMainForm.Instance.WindowState = FormWindowState.Normal;
                }

                var msgform = new CancelRetryForm
                {
                    FirstButtonText = "NO",
                    SecondButtonText = "YES",
                    Caption = Resources.prinorix_exit_question,
                    CaptionFont = new Font("Segoe UI", 16, FontStyle.Regular, GraphicsUnit.Pixel),
                    Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128)
                };

                PrinoRixMainForm.Instance.ShowShadowDialogBox(msgform);
                // start Close procedure
                if (msgform.DialogResult != DialogResult.OK)
                {
                    // return to tray if user does not want to close
                    if (wasHidden)
                    {
                        MinimizeToTray(BalloonTip.Hide);
                    }
                    return;
                }

                //if we are here then user selected YES
                if (msgform.DialogResult == DialogResult.OK)
                {
                    EventManager.Instance.publish(GuiEvents.Request_Disconnect, null, MethodBase.GetCurrentMethod()?.Name);
                }
            }

            // Set before Close so the flag is already true while the form's closing events run.
            ClosingNotToTray = true;
            PrinoRixMainForm.Instance.Close();
        }

        /// <summary>
        /// open the application in normal (non-minimized mode)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayManager_MenuOpen_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            TrayManager_ShowInNormalWindow();
        }
        #endregion tray-menu-> click-event-handlers


        /// <summary>
        /// A permanent show: it clears MinimizedMode.
        /// </summary>
        private void BringForward(object obj)
        {
            TrayManager_ShowInNormalWindow();
        }

        /// <summary>
        /// A temporary show: MinimizedMode stays set, so SetScreen can hide the window again.
        /// </summary>
        private void TemporaryShow(object obj)
        {
            TrayManager_ShowInNormalWindow(true);
        }

        /// <summary>
        /// Shows our application in normal (non-minimized) mode
        /// </summary>
        private void TrayManager_ShowInNormalWindow(bool temporary = false)
        {
            // When the bring-to-front setting is on, TopMost is switched on and straight off to
            // raise the window above others once. This applies to every caller, not only
            // re-authentication.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => TrayManager_ShowInNormalWindow(temporary)));
                return;
            }

            if (!temporary)
            {
                MinimizedMode = false;
            }

            PrinoRixMainForm.Instance.Show();
            PrinoRixMainForm.Instance.WindowState = FormWindowState.Normal;
            PrinoRixMainForm.Instance.Activate();

            if (CytelioRegistry.Instance.BringToFrontOnReAuth)
            {
                PrinoRixMainForm.Instance.TopMost = true;
                PrinoRixMainForm.Instance.TopMost = false;
            }
        }

        /// <summary>
        /// Show connection success/failure balloon only when BalloonConnection is enabled.
        /// </summary>
        private void showConnectionBalloonTip(string message)
        {
            // Only connect and disconnect notices go through this gate; other balloons call
            // showBalloonTipText directly.
            if (CytelioRegistry.Instance.ShowBalloonConnection)
            {
                showBalloonTipText(message);
            }
        }

        /// <summary>
        /// Show a balloon tip on the tray icon (Windows Action Center)
        /// </summary>
        /// <param name="message"></param>
        private void showBalloonTipText(string message)
        {
            // A null or empty message shows nothing and is only logged.
            if (String.IsNullOrEmpty(message))
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, $"{MethodBase.GetCurrentMethod()?.Name}:ShowBalloonTip: Empty text");
                return;
            }

            PrinoRixMainForm.Instance.NotifyIcon.BalloonTipText = message;
            PrinoRixMainForm.Instance.NotifyIcon.ShowBalloonTip(100); //not relevant to Vista+
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, $"{MethodBase.GetCurrentMethod()?.Name}:ShowBalloonTip: Text='{PrinoRixMainForm.Instance.NotifyIcon.BalloonTipText}'/App Title='{((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false))?.Title}'");
        }

        /// <summary>
        /// minimize the app to the tray icon
        /// </summary>
        /// <param name="sender">is a BalloonTip enum</param>
        private void MinimizeToTray(object sender)
        {
            // Sets MinimizedMode, publishes SetTopmostWindow false and hides the form.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => MinimizeToTray(sender)));
                return;
            }

            var balloonTip = (BalloonTip)sender;
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, $"{MethodBase.GetCurrentMethod()?.Name} BalloonTip={balloonTip}");
            //when minimizing we no longer need Topmost property.
            MinimizedMode = true;
            EventManager.Instance.publish(GuiEvents.SetTopmostWindow,false);
            PrinoRixMainForm.Instance.Hide();
        }

        /// <summary>
        /// Callback for double click on the tray icon
        /// </summary>
        public void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Public so it can be attached to the notify icon's double-click event. Exceptions are
            // logged and swallowed so that they do not leave the event handler.
            try
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
                TrayManager_ShowInNormalWindow();
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Error, GetType().Name + "." + MethodBase.GetCurrentMethod()?.Name + ":" + ex.GetType() + ":" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Update the ui, based on the current connecting state
        /// </summary>
        /// <param name="appstate">the prinorix connecting state</param>
        private void TrayManager_UpdateConnectionState(Proto.SdpClientEnums.AppState appstate, S2cVPNStateExtra extra)
        {
            // Order matters: LAN items, then the office override, then the re-auth flag, then the
            // menu item, icon and rows that read that flag, then the bypass or non-running tooltip
            // last so it overrides the tooltip set by the rows.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => TrayManager_UpdateConnectionState(appstate, extra)));
                return;
            }

            _popName = extra?.SNme;

            // Example: allowed and not enabled shows Allow Partial Bypass; allowed and enabled
            // shows Resume Full Protection; not allowed or no extra hides both.
            if (extra != null && extra.UserLanBlockingBypassAllowed)
            {
                mLanBlockBypass.Visible = !extra.UserLanBlockingBypassEnabled;
                mStopLanBlockBypass.Visible = extra.UserLanBlockingBypassEnabled;
            }
            else
            {
                mLanBlockBypass.Visible = false;
                mStopLanBlockBypass.Visible = false;
            }

            // Tunnelless office mode hides all four bypass items, overriding the LAN choice above.
            if (ConnectionManager.Instance.TunnellessOfficeModeActive())
            {
                mTemporaryBypass.Visible = false;
                mStopBypass.Visible = false;
                mLanBlockBypass.Visible = false;
                mStopLanBlockBypass.Visible = false;
            }

            // Re-auth applies only with an extra while Connected. It needs low confidence, a
            // current level different from a non-None high-confidence level, and either no office
            // connection or a current level of None. Example: low confidence, InternetOnly,
            // high-confidence Full and no office connection gives true.
            if (extra != null && _ConnectState == ConnectState.Connected)
            {
                _sessionExpiredCanReauth = extra.LowConfidence
                    && extra.AccessLevel != extra.AccessLevelForHighConfidence
                    && extra.AccessLevelForHighConfidence != SdpAccessLevel.None
                    && (!extra.ConnectedViaOffice || extra.AccessLevel == SdpAccessLevel.None);
                // A private-access button that is shown but disabled cancels re-auth.
                if (_sessionExpiredCanReauth && extra.ShowUserPrivateAccessButton && extra.UserPrivateAccessButtonDisabledState)
                {
                    _sessionExpiredCanReauth = false;
                }
            }
            else
            {
                _sessionExpiredCanReauth = false;
            }

            UpdateAuthenticateMenuVisibility(extra);
            UpdateTrayIconForSessionState();
            UpdateAccessStatusItems(extra);

            // Decided by the End Temporary Bypass item's visibility rather than by the state.
            // While Running without bypass, the tooltip is left as the row update set it.
            if (mStopBypass.Visible)
            {
                var bypassTimeLeftString = Utils.RemainingTimeToStringFormatter(ConnectionManager.Instance.ServiceCommunication.BypassEndTime);
                PrinoRixMainForm.Instance.NotifyIcon.Text = $"PrinoRix\r\nBypass expires in {bypassTimeLeftString}";
            }
            else if (appstate != Proto.SdpClientEnums.AppState.Running)
            {
                if (ConnectionManager.Instance.TunnellessOfficeModeActive())
                {
                    var officeTooltip = "PrinoRix";
                    if (_poorWifiWarning && CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
                    {
                        officeTooltip += " - Poor Wifi";
                    }

                    PrinoRixMainForm.Instance.NotifyIcon.Text = officeTooltip;
                }
                else
                {
                    PrinoRixMainForm.Instance.NotifyIcon.Text = GetDisconnectedTooltip();
                }
            }
        }

        /// <summary>
        /// Visible and Enabled are always set together. Callers without an extra skip the
        /// disabled-button check, so a session-expiry warning can show the item even when that
        /// button is disabled.
        /// </summary>
        private void UpdateAuthenticateMenuVisibility(S2cVPNStateExtra extra = null)
        {
            var showAuthItem = _ConnectState == ConnectState.Connected &&
                (_isSessionWillExpire || _sessionExpiredCanReauth);

            if (showAuthItem && extra != null && extra.ShowUserPrivateAccessButton && extra.UserPrivateAccessButtonDisabledState)
            {
                showAuthItem = false;
            }

            mMenuAuthenticate.Visible = showAuthItem;
            mMenuAuthenticate.Enabled = showAuthItem;
        }

        /// <summary>
        /// Priority: office-mode disconnected with network info shown uses the Connected or warning
        /// icon. Connecting or Disconnected only recomputes a disconnected icon already showing.
        /// Other non-connected states are left alone. Connected shows the warning icon if any of
        /// the three flags is set.
        /// </summary>
        private void UpdateTrayIconForSessionState()
        {
            if (_ConnectState == ConnectState.Disconnected &&
                ConnectionManager.Instance.IsOfficeMode &&
                CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
            {
                var officeIcon = _poorWifiWarning
                    ? ThemeManager.Instance.GetIcon(TrayIconType.ConnectedWarning)
                    : ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = officeIcon;
                PrinoRixMainForm.Instance.Icon = officeIcon;
                return;
            }

            if (_ConnectState == ConnectState.Connecting || _ConnectState == ConnectState.Disconnected)
            {
                UpdateDisconnectedErrorIcon();
                return;
            }

            if (_ConnectState != ConnectState.Connected)
            {
                return;
            }

            if (_isSessionWillExpire || _sessionExpiredCanReauth || _poorWifiWarning)
            {
                var warningIcon = ThemeManager.Instance.GetIcon(TrayIconType.ConnectedWarning);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = warningIcon;
                PrinoRixMainForm.Instance.Icon = warningIcon;
            }
            else
            {
                var icon = ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                PrinoRixMainForm.Instance.NotifyIcon.Icon = icon;
                PrinoRixMainForm.Instance.Icon = icon;
            }
        }

        /// <summary>
        /// When not connected, the rows are hidden and the extra is not cached. The header stays
        /// visible in every case.
        /// </summary>
        private void UpdateAccessStatusItems(S2cVPNStateExtra extra = null)
        {
            var isConnected = _ConnectState == ConnectState.Connected;
            mMenuHeader.Visible = true;

            if (!isConnected)
            {
                mMenuPrivateAccessStatus.Visible = false;
                mMenuInternetAccessStatus.Visible = false;
                mMenuSeparatorHeader.Visible = true;
                return;
            }

            if (extra != null)
            {
                _lastStateExtra = extra;
            }

            var stateExtra = extra ?? _lastStateExtra;
            mMenuHeader.Text = "PrinoRix";
            mMenuHeader.Visible = true;

            // A session through the office hides both rows and returns before UpdateTrayTooltip
            // runs.
            if (stateExtra?.ConnectedViaOffice == true)
            {
                mMenuPrivateAccessStatus.Visible = false;
                mMenuInternetAccessStatus.Visible = false;
                mMenuSeparatorHeader.Visible = true;
                return;
            }

            // With no extra ever cached, the level and the high-confidence level default to Full
            // and low confidence to false, so both rows show green Active.
            var accessLevel = stateExtra?.AccessLevel ?? SdpAccessLevel.Full;
            var lowConfidence = stateExtra?.LowConfidence == true;
            var highConfidenceLevel = stateExtra?.AccessLevelForHighConfidence ?? SdpAccessLevel.Full;
            var hideNoPrivateAccess = stateExtra?.HideNoPrivateAccess == true;
            // The same test as the re-auth flag in TrayManager_UpdateConnectionState, without the
            // office clause and without the disabled-button reset.
            var effectivePartialGreen = lowConfidence && accessLevel != highConfidenceLevel && highConfidenceLevel != SdpAccessLevel.None;
            var reauthRequired = _isSessionWillExpire || _sessionExpiredCanReauth;
            var fullAccess = accessLevel == SdpAccessLevel.WanOnly || accessLevel == SdpAccessLevel.Full;
            var showReauthRow = stateExtra?.ShowUserPrivateAccessButton == true;
            var partialAccess = accessLevel == SdpAccessLevel.InternetOnly;
            // InternetOnly counts as active-but-expired when low confidence comes with a
            // high-confidence level of Full, or when the re-auth button is shown. Any other
            // InternetOnly case counts as unavailable.
            var partialActive = partialAccess && ((lowConfidence && highConfidenceLevel == SdpAccessLevel.Full) || showReauthRow);
            var unavailableAccess = partialAccess && !partialActive;

            // Examples: WanOnly gives a green private row and a hidden internet row. InternetOnly
            // with low confidence and high-confidence Full gives an orange expired row and a green
            // internet row. InternetOnly with neither condition and HideNoPrivateAccess false
            // gives a red Unavailable row.
            if (fullAccess)
            {
                if (reauthRequired || effectivePartialGreen)
                {
                    mMenuPrivateAccessStatus.Text = "Secured Private Access – Active, authentication expires soon";
                    mMenuPrivateAccessStatus.Image = _greenCircleIcon;
                    _privateAccessNeedsAuth = true;
                }
                else
                {
                    mMenuPrivateAccessStatus.Text = "Secured Private Access – Active";
                    mMenuPrivateAccessStatus.Image = _greenCircleIcon;
                    _privateAccessNeedsAuth = false;
                }
                mMenuPrivateAccessStatus.Visible = true;
            }
            else if (partialActive)
            {
                mMenuPrivateAccessStatus.Text = "Secured Private Access – Expired, authentication required";
                mMenuPrivateAccessStatus.Image = _orangeCircleIcon;
                _privateAccessNeedsAuth = true;
                mMenuPrivateAccessStatus.Visible = true;
            }
            else if (unavailableAccess && !hideNoPrivateAccess)
            {
                mMenuPrivateAccessStatus.Text = "Secured Private Access – Unavailable";
                mMenuPrivateAccessStatus.Image = _redCircleIcon;
                _privateAccessNeedsAuth = false;
                mMenuPrivateAccessStatus.Visible = true;
            }
            else
            {
                mMenuPrivateAccessStatus.Visible = false;
                _privateAccessNeedsAuth = false;
            }

            // The internet row shows only for Full or InternetOnly; WanOnly and other levels hide
            // it.
            if (accessLevel == SdpAccessLevel.Full || accessLevel == SdpAccessLevel.InternetOnly)
            {
                mMenuInternetAccessStatus.Text = "Secured Internet Access – Active";
                mMenuInternetAccessStatus.Image = _greenCircleIcon;
                mMenuInternetAccessStatus.Visible = true;
            }
            else
            {
                mMenuInternetAccessStatus.Visible = false;
            }

            mMenuSeparatorHeader.Visible = true;
            UpdateTrayTooltip();
        }

        /// <summary>
        /// Used as the cooldown for both network balloon gates.
        /// </summary>
        private const int NetworkNotificationIntervalSeconds = 60;
        private readonly IncidentBalloon _poorWifiBalloon;
        private readonly IncidentBalloon _noNetworkBalloon;
        /// <summary>
        /// Set only by WlanSignalQualityChanged after its UI-thread hop. It is read by the icon,
        /// tooltip and office-mode paths.
        /// </summary>
        private bool _poorWifiWarning;

        /// <summary>
        /// Per-incident balloon gating. Shows a balloon on the inactive-to-active transition,
        /// then suppresses subsequent inactive-to-active transitions for a cooldown period.
        /// </summary>
        private sealed class IncidentBalloon
        {
            /// <summary>
            /// The enable switch and the message are read at show time, not at construction.
            /// </summary>
            private readonly Func<bool> _isEnabled;
            private readonly Func<string> _getMessage;
            private readonly TimeSpan _cooldown;
            private readonly Action<string> _show;
            /// <summary>
            /// Null until the first balloon is shown.
            /// </summary>
            private DateTime? _lastShownUtc;
            private bool _canPopup = true;

            public IncidentBalloon(Func<bool> isEnabled, Func<string> getMessage, TimeSpan cooldown, Action<string> show)
            {
                _isEnabled = isEnabled;
                _getMessage = getMessage;
                _cooldown = cooldown;
                _show = show;
            }

            /// <summary>
            /// Trace with a 60 s cooldown: active at t=0 shows the balloon; active at t=10 does
            /// nothing; inactive at t=20 re-arms; active at t=30 is within the cooldown, so it uses
            /// up the arm silently; active at t=70 still does nothing; inactive at t=80 then active
            /// at t=90 shows again.
            /// </summary>
            public void Update(bool active, DateTime nowUtc)
            {
                if (!active)
                {
                    _canPopup = true;
                    return;
                }

                // While the setting is off, the gate stays armed, so turning the setting on during
                // an ongoing incident shows the balloon on the next active call.
                if (!_isEnabled() || !_canPopup)
                {
                    return;
                }

                _canPopup = false;
                if (_lastShownUtc.HasValue && (nowUtc - _lastShownUtc.Value) < _cooldown)
                {
                    return;
                }

                _show(_getMessage());
                _lastShownUtc = nowUtc;
            }
        }
        /// <summary>
        /// Placed before the tooltip access lines. Each symbol is outside the Basic Multilingual
        /// Plane, so it counts as two UTF-16 units in string.Length.
        /// </summary>
        private const string GreenCircle = "🟢";
        private const string OrangeCircle = "🟡";
        private const string RedCircle = "🔴";

        /// <summary>
        /// Shared by all instances and built by CreateStatusIcons.
        /// </summary>
        private static Image _greenCircleIcon;
        private static Image _orangeCircleIcon;
        private static Image _redCircleIcon;

        /// <summary>
        /// Tray icon hover tooltips are limited to 63 characters.
        /// </summary>
        private void UpdateTrayTooltip()
        {
            // Runs only while Connected. The access rules match UpdateAccessStatusItems, except
            // that full access always gets a plain green line, with no "expires soon" variant.
            if (_ConnectState != ConnectState.Connected)
            {
                return;
            }

            var stateExtra = _lastStateExtra;
            if (stateExtra == null)
            {
                PrinoRixMainForm.Instance.NotifyIcon.Text = "PrinoRix";
                return;
            }

            var sb = new System.Text.StringBuilder();
            sb.Append("PrinoRix");

            if (_poorWifiWarning)
            {
                // In office mode the wifi note appears only when the registry allows network info.
                var inOfficeMode = ConnectionManager.Instance.IsOfficeMode;
                var showWifi = !inOfficeMode || CytelioRegistry.Instance.NetworkInfoShowInOfficeMode;
                if (showWifi)
                {
                    sb.Append(" - Poor WiFi");
                }
            }

            // The two statuses use different "absent" values, empty and null, and each is tested
            // accordingly below.
            var privateAccessStatus = "";
            string internetAccessStatus = null;

            // The tooltip then stays "PrinoRix" plus an optional Wi-Fi note, with no access lines.
            if (stateExtra.ConnectedViaOffice)
            {
                // tunnelless office mode tooltip is handled in SetDisconnected
            }
            else
            {
                var accessLevel = stateExtra.AccessLevel;
                var lowConfidence = stateExtra.LowConfidence;
                var highConfidenceLevel = stateExtra.AccessLevelForHighConfidence;
                var hideNoPrivateAccess = stateExtra.HideNoPrivateAccess;
                var fullAccess = accessLevel == SdpAccessLevel.WanOnly || accessLevel == SdpAccessLevel.Full;
                var partialAccess = accessLevel == SdpAccessLevel.InternetOnly;
                var showReauthRow = stateExtra.ShowUserPrivateAccessButton;
                var partialActive = partialAccess && ((lowConfidence && highConfidenceLevel == SdpAccessLevel.Full) || showReauthRow);
                var unavailableAccess = partialAccess && !partialActive;

                // Same three-way choice as the private status row, reduced to a coloured marker.
                if (fullAccess)
                {
                    privateAccessStatus = $"{GreenCircle} Private Access";
                }
                else if (partialActive)
                {
                    privateAccessStatus = $"{OrangeCircle} Private Access";
                }
                else if (unavailableAccess && !hideNoPrivateAccess)
                {
                    privateAccessStatus = $"{RedCircle} Private Access";
                }

                if (accessLevel == SdpAccessLevel.Full || accessLevel == SdpAccessLevel.InternetOnly)
                {
                    internetAccessStatus = $"{GreenCircle} Internet Access";
                }

                if (!string.IsNullOrEmpty(privateAccessStatus))
                {
                    sb.Append("\r\n").Append(privateAccessStatus);
                }

                if (internetAccessStatus != null)
                {
                    sb.Append("\r\n").Append(internetAccessStatus);
                }
            }

            var tooltip = sb.ToString();
            // NotifyIcon.Text throws ArgumentException above this length on .NET Framework, so the
            // text is cut rather than rejected. Example: "PrinoRix - Poor WiFi" (18) plus two
            // 17-character lines with CRLF reach 56, which fits. Longer resource text would be cut
            // mid-line.
            const int maxTooltipLength = 63;
            // Worked length with the wifi note and both lines: 8 + 12 + 2 + 17 + 2 + 18 = 59
            // UTF-16 units, under the limit.
            if (tooltip.Length > maxTooltipLength)
            {
                tooltip = tooltip.Substring(0, maxTooltipLength);
            }

            PrinoRixMainForm.Instance.NotifyIcon.Text = tooltip;
        }

        /// <summary>
        /// When user click on Temporary Bypass tray menu item
        /// </summary>
        private void StartTemporaryBypass_Click(object sender, EventArgs e)
        {
            // Refused in tunnelless office mode, where the item is also hidden by
            // TrayManager_UpdateConnectionState.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            if (ConnectionManager.Instance.TunnellessOfficeModeActive())
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Warning, MethodBase.GetCurrentMethod()?.Name + ": Cannot enter bypass from tunnelless office mode");
                return;
            }
            TemporaryBypassProcess(true);
        }

        /// <summary>
        /// When user click on End Temporary Bypass tray menu item
        /// </summary>
        private void StopTemporaryBypass_Click(object sender, EventArgs e)
        {
            // Same office-mode check as the start handler; otherwise it ends the bypass through
            // TemporaryBypassProcess.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");
            if (ConnectionManager.Instance.TunnellessOfficeModeActive())
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Warning, MethodBase.GetCurrentMethod()?.Name + ": Bypass not available in tunnelless office mode");
                return;
            }
            TemporaryBypassProcess(false);
        }

        /// <summary>
        /// Called when the user selects "Allow Partial Bypass" from the tray menu.
        /// Sends a LAN blocking override request (activate) through the service.
        /// </summary>
        private void UserLanBypass(object sender, EventArgs e)
        {
            // Sends only the request. The menu items swap when a later statistic update reports
            // the new enabled state.
            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + " - send LAN Block bypass request (activate)");
            ConnectionManager.Instance.ServiceCommunication.SendLanBlockingUserOverrideState(true);
        }

        /// <summary>
        /// Called when the user selects "Resume Full Protection" from the tray menu.
        /// Sends a LAN blocking override request (deactivate) through the service.
        /// </summary>
        private void EndUserLanBypass(object sender, EventArgs e)
        {
            // Same as UserLanBypass with the opposite value.
            Log.WriteLineEx(_traceswitch, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + " - send End LAN Block bypass request (deactivate)");
            ConnectionManager.Instance.ServiceCommunication.SendLanBlockingUserOverrideState(false);
        }

        /// <summary>
        /// Shows the bypass verification code form 
        /// </summary>
        private void ShowBypassVerificationCodeForm()
        {
            // Shows the window temporarily, runs the modal code form and publishes a bypass
            // request only on OK. It then hides the window in every case, even if it was open
            // before. The prompt text depends on whether a reason or a PIN is required.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowBypassVerificationCodeForm()));
                return;
            }

            TrayManager_ShowInNormalWindow(true);
            var bypassType = AccountsManager.Instance.BypassType;
            var msgform = new EnterBypassForm();
            msgform.BypassType = bypassType;
            msgform.Message = bypassType == BypassType.RequiresUserReason ? Resources.bypass_text_reason : Resources.bypass_text_pincode;
            msgform.Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);

            PrinoRixMainForm.Instance.ShowShadowDialogBox(msgform);
            if (msgform.DialogResult == DialogResult.OK)
            {
                var request = new BypassRequest { PinCode = msgform.PinCode, UserReasonText = msgform.UserReasonText };
                EventManager.Instance.publish(GuiEvents.Request_Bypass, request);
            }
            MinimizeToTray(BalloonTip.Hide);

            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, $"EnterBypassForm {msgform.DialogResult}");
        }

        /// <summary>
        /// Temporary bypass Start or End process. 
        /// call this in the middle of closing process
        /// </summary>
        /// <param name="isStartBypass"></param>
        private void TemporaryBypassProcess(bool isStartBypass)
        {
            // Starting needs AllowBypass, otherwise an error box appears. The Temporary item is
            // hidden while the modal form is open and re-evaluated afterwards. Stopping goes to
            // TrayManager_StopBypass.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, $"{MethodBase.GetCurrentMethod()?.Name} isStartBypass={isStartBypass}");

            if (isStartBypass)
            {
                if (!AccountsManager.Instance.AllowBypass)
                {
                    PrinoRixMainForm.ShowMessageBox(MethodBase.GetCurrentMethod()?.Name, "Secret is absent. Contact support", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                mTemporaryBypass.Visible = false;
                ShowBypassVerificationCodeForm();
                mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
            }
            else
            {
                TrayManager_StopBypass();
            }
        }

        /// <summary>
        /// Send a stop bypass request
        /// </summary>
        private void TrayManager_StopBypass()
        {
            // Updates the menu before publishing the request. The state and the icon are left to
            // Request_StopBypass.
            Log.WriteLineEx(_traceswitch, TraceLevel.Verbose, MethodBase.GetCurrentMethod()?.Name ?? "");

            bool alwaysOn;
            if (ConnectionManager.Instance.BehindTrustedNetwork)
            {
                mTemporaryBypass.Visible = mStopBypass.Visible = false;
                alwaysOn = false;
            }
            else
            {
                alwaysOn = AccountsManager.Instance.AlwaysOnMode;
                mTemporaryBypass.Visible = ConnectionManager.Instance.bypassRequestAllowed();
                mStopBypass.Visible = false;
            }

            mMenuConnect.Visible = !alwaysOn;
            mMenuDisconnect.Visible = !alwaysOn;
            EventManager.Instance.publish(GuiEvents.Request_StopBypass, this);
        }

        /// <summary>
        /// Notifies TrayManager whether poor-wifi UI is currently present (e.g. badge exclamation mark).
        /// Balloon / icon updates when policy registry changes still flow through WlanSignalQualityChanged.
        /// </summary>
        /// <param name="poorWifi"></param>
        public void SetPoorWifiBalloonStatus(bool poorWifi) => SetBalloonStatus(_poorWifiBalloon, poorWifi);

        /// <summary>
        /// Feeds the no-network gate the same way the poor-wifi setter feeds its gate.
        /// </summary>
        public void SetNoNetworkBalloonStatus(bool noNetwork) => SetBalloonStatus(_noNetworkBalloon, noNetwork);

        /// <summary>
        /// Re-invokes itself on the UI thread, so gate state and balloons are touched only there.
        /// </summary>
        private void SetBalloonStatus(IncidentBalloon balloon, bool active)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => SetBalloonStatus(balloon, active)));
                return;
            }

            // UTC time keeps cooldown comparisons unaffected by local clock changes.
            balloon.Update(active, DateTime.UtcNow);
        }

    }
}
