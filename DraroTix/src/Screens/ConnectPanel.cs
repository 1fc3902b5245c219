/*
 * Drives the main connection screen. It subscribes to GUI events from EventManager, records the
 * reported status in connectPanelState plus a set of flags, and then redraws everything through
 * SetControls, which picks the title, the round connect button image and which banners appear.
 * Handlers that can run off the UI thread re-enter themselves through Invoke before touching
 * controls. Clicks on the button image become connect, disconnect, stop-bypass or bypass requests
 * published back through EventManager, and a one-second timer makes rapid repeat clicks be
 * ignored. Two side flows run alongside: a one-second session-expiry countdown that drives the
 * expiry banner and reauthentication, and a protection banner fed by EPP state updates.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using DraroTix.Properties;
using Newtonsoft.Json;
using Proto;
using Proto.Ipc;
using Proto.SdpClientEnums;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using static DraroTix.Controls.EppBanner;
using AppState = Proto.Ipc.AppState;
using SdpAppState = Proto.SdpClientEnums.AppState;

namespace DraroTix.Screens
{
    public partial class ConnectPanel : Screen
    {
        /// <summary>
        /// Radius in pixels of the circular hit area around the centre of pictureBox1. IsInBounds
        /// compares the cursor distance against it, so clicks in the corners of the 230x277 image
        /// do not count as button presses.
        /// </summary>
        private static readonly double _connectButtonMouseClickRadius = 75;

        /// <summary>
        /// States set by the event handlers and read by SetControls, SetPicture, AllowConnectButton
        /// and BtnClick. SetControls draws WaitForNetwork like Connecting, but SetPicture has no
        /// case for it and UpdateCaptivePortalBanner reacts only to Connecting.
        /// </summary>
        private enum ConnectPanelState
        {
            Disconnected,
            Connecting,
            Connected,
            Closing,
            Bypass,
            ConnectedUT,
            PreLogin,
            PreLoginAuthenticatingUser,
            AuthenticatedUserReturningToPreLogin,
            WaitForNetwork,
        }

        /// <summary>
        /// Shape of the JSON written by HandleUIStateJsonRequest; the field names become the
        /// property names. SessionRemainTimeSeconds stays null unless the expiry banner is showing
        /// with time left.
        /// </summary>
        private class JsonUIState
        {
            public string UIState;
            public long? SessionRemainTimeSeconds;
            public bool PacFileUrlSet;
        }

        /// <summary>
        /// prevConnectPanelState holds the value as of the end of the last SetControls pass.
        /// HasConnectPanelStateChanged compares the two, so hover images survive redraws that keep
        /// the same state.
        /// </summary>
        private ConnectPanelState connectPanelState = ConnectPanelState.Disconnected;
        private ConnectPanelState prevConnectPanelState = ConnectPanelState.Disconnected;
        /// <summary>
        /// Seconds by which the SessionWillExpireDelayed event is held back when the session
        /// message reports CanUseWinAuth and more than this many seconds remain;
        /// showSessionWillExpireUI loads it into _expireDelayCounter.
        /// </summary>
        private const int expireUIDelaySec = 8;

        /// <summary>
        /// Cleared after the first visible OnParentChanged, so the AutoLaunch add-user request is
        /// sent at most once per instance.
        /// </summary>
        private bool _firstRun = true;

        /// <summary>
        /// Last S2cVPNStateExtra received through UpdateState. It is null until then and after an
        /// update with no data, so readers guard against null, and SetAccessBanners is only called
        /// once it is set.
        /// </summary>
        private S2cVPNStateExtra mStateExtra = null;
        /// <summary>
        /// True from an add-user request until the next existing-user request, credential update,
        /// pre-login or disconnect. It is passed to SetControls as emptyUser, so the user name and
        /// account stay blank during the add-user flow.
        /// </summary>
        private bool _anonymousConnect = false;

        /// <summary>
        /// Last logged user, account and title. The placeholder start values make the first
        /// LogControlsState call write a log line unless the real values happen to equal them.
        /// </summary>
        private string _lastLoggedUser = "updateme";
        private string _lastLoggedAccount = "updateme";
        private string _lastLoggedTitle = "updateme";

        /// <summary>
        /// Seconds left before the session expires. showSessionWillExpireUI sets it, and each
        /// one-second SessionWillExpireTimer tick lowers it by one.
        /// </summary>
        private long _sessionRemainingTimeSecs;
        /// <summary>
        /// Copied from the last session message. It decides whether reaching zero triggers
        /// reauthentication (false) or only switches the banner text to expired (true).
        /// </summary>
        private bool _expirationConfidenceLevelsSupported;
        /// <summary>
        /// True when confidence levels are supported and the message access level is InternetOnly.
        /// It picks the private-access wording of the countdown text and is passed along with
        /// SessionWillExpireDelayed.
        /// </summary>
        private bool _privateAccessExpired = false;

        /// <summary>
        /// Set by BlacklistMessage. It only affects the screen at the next RefreshErrorBanner or
        /// SetPicture call.
        /// </summary>
        private bool _showBlacklist = false;

        /// <summary>
        /// default_logo keeps the designer image so it can be restored. custom_logo is owned here
        /// and disposed before being replaced. A failed load hides the logo box instead of falling
        /// back to the default.
        /// </summary>
        private Image default_logo;
        private Image custom_logo = null;
        private bool custom_logo_load_failed = false;

        /// <summary>
        /// _mouseHover tracks whether the cursor is inside the circular hit area. _prevInBounds is
        /// the last value acted on, so SetPicture runs only when the cursor enters or leaves the
        /// circle.
        /// </summary>
        private bool _mouseHover = false;
        private bool _prevInBounds = false;

        /// <summary>
        /// Mirrors the last ShowTrustedNetworkUI call. While it is true, the lock image and the
        /// Always-On policy label are suppressed.
        /// </summary>
        private bool _trustedNetworksUI = false;

        /// <summary>
        /// Seconds still to wait before publishing SessionWillExpireDelayed; zero means no
        /// hold-back is pending.
        /// </summary>
        private int _expireDelayCounter = 0;
        /// <summary>
        /// Scan progress flag from the last EPP update; btnScanClick uses it to choose between
        /// start and stop requests.
        /// </summary>
        private bool _isScanRunning = false;

        /// <summary>
        /// Computed in the Connected branch of SetControls. It is true when a low-confidence
        /// session could regain a higher access level by reauthenticating, which lets the private
        /// access toggle trigger reauthentication.
        /// </summary>
        private bool _sessionExpiredCanReauth = false;
        /// <summary>
        /// Last EPP state seen; it is used only to log changes of State and OnboardingStatus.
        /// </summary>
        private S2cEppState _previousEppState = null;
        /// <summary>
        /// Feeds the no-adapter message in SelectErrorBannerMessage, which ranks below the
        /// blacklist message.
        /// </summary>
        private bool _showNoAdapterError = false;
        /// <summary>
        /// Whether the last WLAN quality report was Poor. PoorWifiWarningUpdateUI combines it with
        /// office mode and captive portal state.
        /// </summary>
        private bool _poorWifiWarning = false;
        /// <summary>
        /// Set from State_CaptivePortal. It shows the captive portal banner while Connecting and
        /// suppresses the poor wifi banner in every state.
        /// </summary>
        private bool _captivePortalDetected = false;

        /// <summary>
        /// Put before each EPP error line in the tooltip; its length also counts toward the
        /// StringBuilder capacity.
        /// </summary>
        private const string _errorPrefixEppTooltip = "- ";

        /// <summary>
        /// Plays the connecting GIF in pictureBox1. setConnectingBtnImage falls back to assigning
        /// the GIF resource directly when Start returns false.
        /// </summary>
        private readonly AnimatedGifPlayer _connectingAnimation;
        /// <summary>
        /// Debounce flag for the connect button. An accepted click sets it and the first tick of
        /// the 1000 ms ConnectDisconnectDelayTimer clears it, so clicks within about a second are
        /// ignored.
        /// </summary>
        private bool _ConnectDisconnectDelay;

        /// <summary>
        /// Builds the designer controls, then overrides fonts, colours and visibility, hides the
        /// banners until state arrives, and subscribes the handlers. EPP handlers and the
        /// protection banner are enabled only when UsingEppIPC is set.
        /// </summary>
        public ConnectPanel()
        {
            InitializeComponent();

            // The player receives the GIF through a factory delegate rather than a fixed image.
            _connectingAnimation = new AnimatedGifPlayer(this.pictureBox1, () => Resources.connecting);
            // Captured before any custom logo is loaded, so SetLogoSettings can return to it.
            default_logo = logoBox.Image;

            // Loads a co-branding logo from the path ConnectionManager reports at construction;
            // later CoBrandingInfoUpdate events go through the same method. While the panel is
            // hidden the image is only stored, and the next visible SetControls pass shows it.
            S2cCoBrandingInfo coBrandingInfo = new S2cCoBrandingInfo { LogoFilePath = DraroTix.Model.ConnectionManager.Instance.GetCoBrandingPath };
            DisplayCustomLogo(coBrandingInfo);

            labelTitle.Parent = this;
            // The designer font and colour of the title are replaced here; the text matches the
            // initial Disconnected state.
            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, GraphicsUnit.Pixel);
            labelTitle.Text = "Disconnected";
            labelTitle.ForeColor = CytelioColors.DarkBlue1;

            labelSubTitle.Parent = this;
            labelSubTitle.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            labelSubTitle.ForeColor = CytelioColors.DarkBlue2;
            // The subtitle stays hidden until SetControls decides a state needs it.
            labelSubTitle.Visible = false;

            labelAlwaysOnPolicyEnabled.Visible = false;
            labelAlwaysOnPolicyEnabled.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            labelAlwaysOnPolicyEnabled.BringToFront();

            logoBox.Parent = this;
            logoBox.BringToFront();

            // Each overlay banner starts hidden and is brought to the front, so that once its
            // refresh method shows it, it draws over the status labels.
            sessionExpiresBanner.SetVisible(false);
            sessionExpiresBanner.BringToFront();
            errorBanner.Visible = false;
            errorBanner.BringToFront();
            wifiWarningBanner.SetMessage(Resources.wifi_connection_poor, Resources.wifi_connection_poor_detail);
            wifiWarningBanner.Visible = false;
            wifiWarningBanner.BringToFront();
            captivePortalBanner.SetMessage(Resources.state_text_captive_portal_detected, Resources.captive_portal_browser_instruction);
            captivePortalBanner.Visible = false;
            captivePortalBanner.BringToFront();
            internetAccessBanner.Visible = false;
            privateAccessBanner.Visible = false;
            internetAccessBanner.BringToFront();
            privateAccessBanner.BringToFront();

            // The toggle handler reports the choice to the service and can start reauthentication.
            privateAccessBanner.ToggleButtonStateChanged += PrivateAccessBanner_ToggleButtonStateChanged;
            redAccessBanner.DetailsClicked += OnRedBannerDetails;
            redAccessBanner.Visible = false;
            // The protection banner appears only when EPP IPC is in use. In that case
            // SetAccessBanners and GetAvailableBannerPosition shift the other banners upward.
            protectionBanner.Visible = CytelioRegistry.Instance.UsingEppIPC();

            pictureBox1.Image = Properties.Resources.connect_rest;
            mStateExtra = null;

            // Subscribe events
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, SetConnecting, "");
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, SetConnected, "");
            EventManager.Instance.Subscribe(GuiEvents.State_ConnectedUT, SetConnectedUT, "");
            // SetDisconnected ignores this event while in Bypass unless tunnelless office mode is
            // active.
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, SetDisconnected, "");
            EventManager.Instance.Subscribe(GuiEvents.BypassEnabled, BypassEnabled, "");
            EventManager.Instance.Subscribe(GuiEvents.State_Closing, SetClosing, "");
            EventManager.Instance.Subscribe(GuiEvents.BehindTrustedNetwork, SetTrustedNetwork, "");
            // Statistic_Update drives UpdateState, the periodic refresh that also stores
            // mStateExtra.
            EventManager.Instance.Subscribe(GuiEvents.Statistic_Update, UpdateState, "");
            EventManager.Instance.Subscribe(GuiEvents.Request_ConnectAddUser, SetConnectAnonymous, "");
            EventManager.Instance.Subscribe(GuiEvents.Request_ConnectExistingUser, UnsetConnectAnonymous, "");
            EventManager.Instance.Subscribe(GuiEvents.SessionWillExpire, SessionWillExpire, "");
            // CredentialUpdate reuses UnsetConnectAnonymous, so the real user name is shown again
            // at the next redraw.
            EventManager.Instance.Subscribe(GuiEvents.CredentialUpdate, UnsetConnectAnonymous, "");
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, SetPreLogin, "");
            EventManager.Instance.Subscribe(GuiEvents.State_PreLoginAuthenticatingUser, SetPreLoginAuthenticatingUser, "");
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, SetAuthenticatedUserReturningToPreLogin, "");
            EventManager.Instance.Subscribe(GuiEvents.State_CaptivePortal, SetCaptivePortalDetected, "");
            EventManager.Instance.Subscribe(GuiEvents.Show_BlacklistMsg, BlacklistMessage, "");
            EventManager.Instance.Subscribe(GuiEvents.CoBrandingInfoUpdate, DisplayCustomLogo, "");
            EventManager.Instance.Subscribe(GuiEvents.Error_NoAdapter, ShowNoAdapterErrorBanner, "");
            EventManager.Instance.Subscribe(GuiEvents.HideSessionWillExpireBanner, HideSessionWillExpireUI, "");
            EventManager.Instance.Subscribe(GuiEvents.JsonRequest, HandleUIStateJsonRequest, "");
            EventManager.Instance.Subscribe(GuiEvents.WlanSignalQualityChanged, WlanSignalQualityChanged, "");
            // EPP events are subscribed only when IPC is in use; otherwise the protection banner
            // keeps its designer status.
            if (CytelioRegistry.Instance.UsingEppIPC())
            {
                EventManager.Instance.Subscribe(GuiEvents.EppStateAndStats, EppStateUpdate, "");
                EventManager.Instance.Subscribe(GuiEvents.EppIpcConnection, EppIpcConnection, "");
            }

            // Subtitle and PoP name start empty; UpdateState fills them from the first state
            // update.
            labelSubTitle.Text = String.Empty;
            userInfoBanner.SetPopName(String.Empty);
            userInfoBanner.SetBannerVisibilityOverride(CytelioRegistry.Instance.UsingEppIPC());
            userInfoSlimBanner.SetBannerVisibilityOverride(CytelioRegistry.Instance.UnifiedUiModeValue != CytelioRegistry.UnifiedUiMode.Unified);

            // A known starting point so the first real update is logged as a change from
            // Unknown/Unknown. HandleEppIpcDisconnected resets it to the same values.
            _previousEppState = new S2cEppState() { State = AppState.Unknown, OnboardingStatus = S2cEppState.Types.OnboardingStatus.Unknown };

            // Until an EPP update arrives, the tooltip shows the no-IPC error text, matching the
            // NoServiceCommunication status set in the designer.
            eppToolTip.Active = true;
            eppToolTip.SetToolTip(protectionBanner, Resources.epp_protection_status_no_ipc_error_text);
        }
        /// <summary>
        /// Only a lost connection is handled here. On reconnection the banner keeps the no-service
        /// status until the next EppStateAndStats update replaces it.
        /// </summary>
        private void EppIpcConnection(object obj)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    // Re-enters this method on the UI thread. Exceptions from Invoke, such as when
                    // the control has no handle, are swallowed and the update is dropped; the
                    // other handlers use the same pattern.
                    Invoke(new MethodInvoker(() => { EppIpcConnection(obj); }));
                }
                catch
                {
                }
                return;
            }

            // The payload must be a bool.
            bool connected = (bool)obj;

            if (!connected)
                HandleEppIpcDisconnected();
        }

        /// <summary>
        /// Restores the same banner status and tooltip the constructor sets, so a lost connection
        /// looks like startup.
        /// </summary>
        private void HandleEppIpcDisconnected()
        {
            protectionBanner.SetProtectionStatus(ProtectionStatus.NoServiceCommunication);
            _previousEppState.State = AppState.Unknown;
            _previousEppState.OnboardingStatus = S2cEppState.Types.OnboardingStatus.Unknown;
            eppToolTip.Active = true;
            eppToolTip.SetToolTip(protectionBanner, Resources.epp_protection_status_no_ipc_error_text);
        }
        private void EppStateUpdate(object obj)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { EppStateUpdate(obj); }));
                }
                catch
                {
                }
                return;
            }

            S2cEppState s2cEppState = obj as S2cEppState;

            HandleEppStateUpdate(s2cEppState);
        }

        /// <summary>
        /// Logs changes, rebuilds the error tooltip, maps State to a protection status, and then
        /// lets onboarding and scan progress override or extend that status.
        /// </summary>
        private void HandleEppStateUpdate(S2cEppState s2cEppState)
        {
            if (_previousEppState == null || _previousEppState.State != s2cEppState.State)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"EPP state changed from {_previousEppState?.State} to {s2cEppState.State}");
            }

            if (_previousEppState == null || _previousEppState.OnboardingStatus != s2cEppState.OnboardingStatus)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"EPP onboarding status changed from {_previousEppState?.OnboardingStatus} to {s2cEppState.OnboardingStatus}");
            }

            _previousEppState = s2cEppState;

            // Builds one tooltip line per error and reserves an initial capacity first. For
            // example, errors "ab" and "cde" give 5 characters, plus 2 prefixes of 2, plus one
            // two-character newline between them, so the capacity is 11.
            if (s2cEppState.Errors.Count > 0)
            {
                int capacity = 0;
                foreach (var item in s2cEppState.Errors)
                    capacity += item.Length;
                capacity += s2cEppState.Errors.Count * _errorPrefixEppTooltip.Length;
                capacity += (s2cEppState.Errors.Count - 1) * Environment.NewLine.Length;

                var sb = new StringBuilder(capacity);
                foreach (var item in s2cEppState.Errors)
                {
                    sb.Append(_errorPrefixEppTooltip);
                    sb.AppendLine(item);
                }
                eppToolTip.Active = true;
                eppToolTip.SetToolTip(protectionBanner, sb.ToString());
            }
            else
                eppToolTip.Active = false;

            // Any state not listed here, including Unknown, shows as Unprotected.
            switch (s2cEppState.State)
            {
                case AppState.EppProtected:
                    protectionBanner.SetProtectionStatus(ProtectionStatus.Protected);
                    break;
                case AppState.EppNotProtected:
                    protectionBanner.SetProtectionStatus(ProtectionStatus.Unprotected);
                    break;
                case AppState.EppNeedAttention:
                    protectionBanner.SetProtectionStatus(ProtectionStatus.ProtectedWarning);
                    break;
                case AppState.EppStarting:
                    protectionBanner.SetProtectionStatus(ProtectionStatus.Starting);
                    break;
                default:
                    protectionBanner.SetProtectionStatus(ProtectionStatus.Unprotected);
                    break;
            }

            // Runs after the switch, so an onboarding status other than Certified replaces
            // whatever the state mapped to, even Protected.
            if (s2cEppState.OnboardingStatus != S2cEppState.Types.OnboardingStatus.Certified)
                protectionBanner.SetProtectionStatus(ProtectionStatus.NotRegistered);

            // Progress is a fraction: 0.456 becomes 45.6 and is formatted with no decimals as
            // "46%".
            _isScanRunning = s2cEppState.OnDemandProtection.IsInProgress;
            if (_isScanRunning)
            {
                protectionBanner.StartScan();
                protectionBanner.SetProgressLabelData((s2cEppState.OnDemandProtection.Progress * 100).ToString("0") + "%", true);
            }
            else
            {
                protectionBanner.StopScan();
                protectionBanner.SetProgressLabelData(string.Empty, false);
            }

        }

        /// <summary>
        /// Stores whether no network adapter is present and refreshes the error banner without the
        /// Always-On fail-open message. It also tells the tray to show or clear its no-network
        /// balloon. Null or non-bool payloads are ignored.
        /// </summary>
        private void ShowNoAdapterErrorBanner(object obj)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { ShowNoAdapterErrorBanner(obj); }));
                }
                catch
                {
                }
                return;
            }

            if (obj == null || !(obj is bool))
                return;

            _showNoAdapterError = (bool)obj;

            RefreshErrorBanner(false);
            TrayManager.Instance.SetNoNetworkBalloonStatus(_showNoAdapterError);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name}: Show no adapter error banner: {_showNoAdapterError}");
        }

        private void WlanSignalQualityChanged(object obj)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { WlanSignalQualityChanged(obj); }));
                }
                catch
                {
                }
                return;
            }

            if (obj == null || !(obj is WlanSignalQuality.QualityType))
                return;

            var sigQuality = (WlanSignalQuality.QualityType)obj;

            // Only Poor raises the warning; every other quality value clears it.
            _poorWifiWarning = sigQuality == WlanSignalQuality.QualityType.Poor ? true : false;

            PoorWifiWarningUpdateUI();
        }

        /// <summary>
        /// Decides visibility from state, office mode and the NetworkInfoShowInOfficeMode setting.
        /// With a poor signal: in office mode with the setting off nothing shows in any state; with
        /// the setting on the banner shows in every state; outside office mode it shows in every
        /// state except Disconnected.
        /// </summary>
        private void PoorWifiWarningUpdateUI()
        {
            bool showWifiSignalWarningBanner = false;
            bool isOfficeMode = ConnectionManager.Instance.IsOfficeMode;

            if (connectPanelState == ConnectPanelState.Disconnected)
            {
                if (_poorWifiWarning && isOfficeMode && CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
                    showWifiSignalWarningBanner = true;
            }
            else
            {
                showWifiSignalWarningBanner = _poorWifiWarning;
                if (_poorWifiWarning && isOfficeMode && !CytelioRegistry.Instance.NetworkInfoShowInOfficeMode)
                    showWifiSignalWarningBanner = false;
            }

            // A detected captive portal takes precedence, since its banner takes the same position
            // from GetAvailableBannerPosition.
            if (_captivePortalDetected)
                showWifiSignalWarningBanner = false;

            // Repositioned only when shown, so it sits above whichever access banners are visible
            // at this moment.
            if (showWifiSignalWarningBanner)
                wifiWarningBanner.Location = GetAvailableBannerPosition();


            // The tray balloon follows the same decision as the banner.
            TrayManager.Instance.SetPoorWifiBalloonStatus(showWifiSignalWarningBanner);

            wifiWarningBanner.Visible = showWifiSignalWarningBanner;
        }

        /// <summary>
        /// Applies the logo only while the panel is visible; the next visible SetControls pass
        /// applies it otherwise.
        /// </summary>
        private void SetLogoSettings()
        {
            if (!this.IsVisible)
                return;

            // A custom logo that failed to load hides the logo box rather than showing the default
            // image.
            if (custom_logo_load_failed)
            {
                logoBox.Visible = false;
                return;
            }
            if (custom_logo != null)
                logoBox.Image = custom_logo;
            else
                logoBox.Image = default_logo;

            logoBox.Visible = true;
        }

        /// <summary>
        /// Writes a log line only when user, account or title differ from the last logged values,
        /// so frequent statistic refreshes do not repeat the same line.
        /// </summary>
        private void LogControlsState()
        {
            if (_lastLoggedUser != userInfoBanner.UserName ||
                _lastLoggedAccount != userInfoBanner.AccountName ||
                _lastLoggedTitle != labelTitle.Text)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} Username='{userInfoBanner.UserName}', Account='{userInfoBanner.AccountName}', StatusText='{labelTitle.Text}', connectPanelState={connectPanelState}");
                _lastLoggedUser = userInfoBanner.UserName;
                _lastLoggedAccount = userInfoBanner.AccountName;
                _lastLoggedTitle = labelTitle.Text;
            }
        }

        private bool HasConnectPanelStateChanged()
        {
            return prevConnectPanelState != connectPanelState ? true : false;
        }

        /// <summary>
        /// Central redraw. It fills the user info, refreshes trusted-network state, then sets
        /// title, button image, subtitle and banners for connectPanelState, and finally refreshes
        /// wifi, captive portal, PoP label, logging and logo. It returns early while the panel is
        /// hidden, so state changes made then appear only at the next call after the panel becomes
        /// visible, for example from OnParentChanged.
        /// </summary>
        private void SetControls(bool emptyUser = false)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} IsVisible={IsVisible}");

            // Checked before the thread switch, so a hidden panel is not redrawn from any thread.
            if (!IsVisible)
                return;

            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { SetControls(emptyUser); }));
                }
                catch
                {
                }
                return;
            }

            // With emptyUser the user fields are blanked, keeping the previous user off the screen
            // while the add-user flow runs.
            if (emptyUser)
            {
                userInfoSlimBanner.SetText(String.Empty);
                userInfoBanner.SetUserName(String.Empty);
                userInfoBanner.SetAccountName(String.Empty);
            }
            else
            {
                userInfoBanner.SetUserName(AccountsManager.Instance.Username);
                userInfoBanner.SetAccountName(AccountsManager.Instance.Account);

                userInfoSlimBanner.SetData(AccountsManager.Instance.Username, Resources.user_info_banner_icon);
            }

            bool showPopLabel = false;
            bool showSubTitle = false;

            // Runs before the switch because it can change connectPanelState (Bypass to
            // Disconnected) and _trustedNetworksUI, both of which the switch reads.
            SetTrustedNetwork(null);
            switch (connectPanelState)
            {
                case ConnectPanelState.Bypass:
                    labelTitle.Text = "Temporarily Disconnected";
                    labelTitle.ForeColor = CytelioColors.Orange1;
                    // The image is replaced unless the cursor is over the button and the state is
                    // unchanged. This keeps the hover image drawn by SetPicture while the state
                    // stays the same, but any new state redraws the image; the same guard recurs
                    // below.
                    if (!(_mouseHover && !HasConnectPanelStateChanged()))
                    {
                        pictureBox1.Image = Properties.Resources.bypass_disconnect_hover;
                    }

                    showPopLabel = false;
                    // The countdown is recomputed on every pass, so the subtitle advances as
                    // UpdateState redraws.
                    string bypassTime = Utils.RemainingTimeToStringFormatter(ConnectionManager.Instance.ServiceCommunication.BypassEndTime);
                    showSubTitle = true;
                    labelSubTitle.Text = "Reconnecting in: " + bypassTime;

                    HideSessionWillExpireUI();
                    HideAccessBanners();
                    HideErrorBanner();

                    break;
                case ConnectPanelState.Connected:
                    // Office connections show a plain title with no subtitle or PoP label, and
                    // SetAccessBanners is not called for them.
                    if (mStateExtra != null && mStateExtra.ConnectedViaOffice)
                    {
                        labelTitle.Text = "Office Network";
                        labelTitle.ForeColor = CytelioColors.Orange2;
                        showPopLabel = showSubTitle = false;
                    }
                    else
                    {
                        labelTitle.Text = "Connected";
                        labelTitle.ForeColor = CytelioColors.Green1;

                        // The access banners need the access level from the state extra, so they
                        // stay as they were until one has arrived.
                        if (mStateExtra != null)
                        {
                            SetAccessBanners();
                        }
                        if (AccountsManager.Instance.isVdiMode())
                        {
                            multiSessionEnabledLabel.ForeColor = CytelioColors.LightBlue1;
                            vdiModeOfficeNetworkLabel.Show();
                            // The number shown is the count of entries in VDISessionList.
                            int connectedUsersNum = AccountsManager.Instance.VDISessionList.List.Count;
                            vdiSessionsInfoBanner.SetUserName($"{connectedUsersNum} users are connected");
                            vdiSessionsInfoBanner.SetAccountName(AccountsManager.Instance.Account);
                            vdiSessionsInfoBanner.Show();
                        }
                        // The subtitle, holding the connection timer, and the PoP name appear only
                        // once a user name is known.
                        showPopLabel = showSubTitle = !string.IsNullOrEmpty(userInfoBanner.UserName);

                    }

                    // Passing false leaves out the Always-On fail-open message while connected, so
                    // only blacklist and no-adapter errors show.
                    ShowBlacklistNotification(false);

                    setConnectBtnImage();
                    // True only when the session is low confidence, its access level differs from
                    // the high-confidence level, that level is not None, and the connection is
                    // either not via office or has no access at all. For example, LowConfidence
                    // with AccessLevel InternetOnly and AccessLevelForHighConfidence Full, not via
                    // office, gives true.
                    _sessionExpiredCanReauth =
                        (mStateExtra != null &&
                        mStateExtra.LowConfidence &&
                         mStateExtra.AccessLevel != mStateExtra.AccessLevelForHighConfidence &&
                         mStateExtra.AccessLevelForHighConfidence != SdpAccessLevel.None &&
                         (!mStateExtra.ConnectedViaOffice || mStateExtra.AccessLevel == SdpAccessLevel.None));

                    // Access that can be regained only by reauthenticating replaces any running
                    // countdown. The expired banner is skipped only when the private access toggle
                    // is shown and switched off.
                    if (_sessionExpiredCanReauth)
                    {
                        if (SessionWillExpireTimer.Enabled)
                            SessionWillExpireTimer.Stop();
                        if (!mStateExtra.ShowUserPrivateAccessButton || !mStateExtra.UserPrivateAccessButtonDisabledState)
                        {
                            sessionExpiresBanner.SetExpirationText(Resources.secured_private_access_expired);
                            sessionExpiresBanner.Location = GetAvailableBannerPosition();
                            sessionExpiresBanner.SetVisible(true);
                        }
                    }
                    else if (!SessionWillExpireTimer.Enabled)
                    {
                        // Hides a stale expired banner, but not while a countdown runs, because
                        // the countdown owns the banner then.
                        sessionExpiresBanner.SetVisible(false);
                    }

                    break;
                case ConnectPanelState.ConnectedUT:
                    // While an early browser reauthentication runs, the screen keeps whatever the
                    // previous state drew.
                    if (!ConnectionManager.Instance.EarlyBrowserReauthInProgress)
                    {
                        labelTitle.Text = "Authenticating";
                        labelTitle.ForeColor = CytelioColors.Green1;
                        if (!(_mouseHover && !HasConnectPanelStateChanged()))
                        {
                            pictureBox1.Image = Properties.Resources.connected_rest;
                        }

                        showPopLabel = showSubTitle = false;

                        HideSessionWillExpireUI();
                        ShowBlacklistNotification(false);
                        HideAccessBanners();
                    }
                    break;
                case ConnectPanelState.PreLogin:
                    // Pre-login via office uses the office title and hides subtitle and PoP label.
                    // The user name is cleared, and the account comes from the state extra.
                    bool connectedViaOffice = mStateExtra?.ConnectedViaOffice ?? false;

                    labelTitle.Text = connectedViaOffice ? Resources.state_text_pre_login_office : Resources.state_text_pre_login;
                    labelTitle.ForeColor = CytelioColors.Orange2;
                    if (!(_mouseHover && !HasConnectPanelStateChanged()))
                    {
                        pictureBox1.Image = Properties.Resources.connect_rest;
                    }

                    showPopLabel = showSubTitle = !connectedViaOffice;
                    userInfoBanner.SetUserName(string.Empty);
                    userInfoBanner.SetAccountName(mStateExtra != null ? mStateExtra.AccountName : string.Empty);

                    HideErrorBanner();
                    HideAccessBanners();

                    break;
                case ConnectPanelState.PreLoginAuthenticatingUser:
                    labelTitle.Text = Resources.state_text_pre_login_authenticating_user;
                    labelTitle.ForeColor = CytelioColors.Green1;
                    if (!(_mouseHover && !HasConnectPanelStateChanged()))
                    {
                        pictureBox1.Image = Properties.Resources.connected;
                    }
                    showPopLabel = showSubTitle = true;

                    break;
                case ConnectPanelState.AuthenticatedUserReturningToPreLogin:
                    labelTitle.Text = Resources.state_text_authenticated_user_returning_to_pre_login;
                    labelTitle.ForeColor = CytelioColors.Green1;
                    if (!(_mouseHover && !HasConnectPanelStateChanged()))
                    {
                        pictureBox1.Image = Properties.Resources.connect_rest;
                    }
                    showPopLabel = showSubTitle = true;

                    break;
                // Both states show the connecting animation and an error banner that may include
                // the Always-On fail-open message.
                case ConnectPanelState.Connecting:
                case ConnectPanelState.WaitForNetwork:
                    labelTitle.Text = "Connecting";
                    labelTitle.ForeColor = CytelioColors.Green1;
                    setConnectingBtnImage();
                    showPopLabel = false;
                    showSubTitle = false;
                    labelSubTitle.Text = String.Empty;
                    HideSessionWillExpireUI();
                    HideAccessBanners();
                    ShowAlwaysOnFailOpenErrorBanner();
                    break;
                case ConnectPanelState.Disconnected:
                    if (AccountsManager.Instance.isVdiMode())
                    {
                        multiSessionEnabledLabel.ForeColor = Color.Black;
                        vdiModeOfficeNetworkLabel.Hide();
                        vdiSessionsInfoBanner.Hide();
                    }
                    showPopLabel = showSubTitle = false;
                    // In office mode the title reads Office Network and the error banner is
                    // cleared; the expiry-banner hide and blacklist handling of the other branch
                    // are skipped.
                    if (ConnectionManager.Instance.IsOfficeMode)
                    {
                        labelTitle.Text = "Office Network";
                        labelTitle.ForeColor = CytelioColors.Orange2;
                        setTunnellessOfficeModeBtnImage();
                        HideErrorBanner();
                    }
                    else
                    {
                        labelTitle.Text = "Disconnected";
                        labelTitle.ForeColor = CytelioColors.DarkBlue1;
                        if (!(_mouseHover && !HasConnectPanelStateChanged()))
                        {
                            pictureBox1.Image = Properties.Resources.connect_rest;
                        }
                        // The subtitle shown here is the trusted-network text written by
                        // ShowTrustedNetworkUI.
                        if (ConnectionManager.Instance.BehindTrustedNetwork)
                            showSubTitle = true;
                        HideSessionWillExpireUI();
                        // Passing true lets the Always-On fail-open message appear while
                        // disconnected; a set blacklist flag also switches the button to the
                        // connecting animation.
                        ShowBlacklistNotification(true);
                    }

                    // Access banners are hidden in both Disconnected branches.
                    HideAccessBanners();
                    break;
                case ConnectPanelState.Closing:
                    labelTitle.Text = "Closing";
                    labelTitle.ForeColor = CytelioColors.DarkBlue1;
                    connectPanelState = ConnectPanelState.Disconnected; // allow making settings change while closing because we are slow to quit
                    // HasConnectPanelStateChanged now compares against Disconnected, not Closing,
                    // and prevConnectPanelState ends as Disconnected.
                    if (!(_mouseHover && !HasConnectPanelStateChanged()))
                    {
                        pictureBox1.Image = Properties.Resources.connect_rest;
                    }
                    showPopLabel = showSubTitle = false;
                    HideSessionWillExpireUI();
                    HideAccessBanners();
                    break;
            }

            // Recorded after the switch, so every branch above sees the change from the previous
            // pass.
            if (HasConnectPanelStateChanged())
                prevConnectPanelState = connectPanelState;

            labelSubTitle.Visible = showSubTitle;

            // Wifi and captive portal banners are recomputed after the switch, so their positions
            // account for the access banners just shown or hidden.
            PoorWifiWarningUpdateUI();
            UpdateCaptivePortalBanner();

            userInfoBanner.SetPopNameVisible(showPopLabel);

            LogControlsState();

            SetLogoSettings();

            Invalidate(); // in most cases, the window does not refresh now
        }

        private void HideErrorBanner()
        {
            errorBanner.Visible = false;
        }

        /// <summary>Pure selection of an error banner message; returned null hides the banner.</summary>
        internal static string SelectErrorBannerMessage(bool showBlacklist, bool showNoAdapterError, bool showAlwaysOnFailOpen)
        {
            // The order sets priority: blacklist, then no adapter, then Always-On fail-open. For
            // example, blacklist and no adapter both true returns the blacklist message.
            if (showBlacklist)
                return Resources.site_blacklist_reconnect;
            if (showNoAdapterError)
                return Resources.please_check_your_internet_connection;
            if (showAlwaysOnFailOpen)
                return Resources.connection_error_reconnect;

            return null;
        }

        private void RefreshErrorBanner(bool includeAlwaysOnFailOpen)
        {
            // includeAlwaysOnFailOpen gates the ConnectionManager fail-open flag, so callers that
            // pass false never get that message, even when the flag is set.
            string newText = SelectErrorBannerMessage(_showBlacklist, _showNoAdapterError, includeAlwaysOnFailOpen && ConnectionManager.Instance.AlwaysOnFailOpenState);
            if (newText == null)
            {
                HideErrorBanner();
                return;
            }

            errorBanner.SetErrorMessage(newText);
            // Positioned on every refresh, so it sits above the access banners currently visible.
            errorBanner.Location = GetAvailableBannerPosition();
            errorBanner.Visible = true;
        }

        private void ShowAlwaysOnFailOpenErrorBanner()
        {
            RefreshErrorBanner(true);
        }

        private void HideAccessBanners()
        {
            internetAccessBanner.Visible = false;
            privateAccessBanner.Visible = false;
            redAccessBanner.Visible = false;
        }

        /// <summary>
        /// state is the new toggle value, and the service receives its inverse. This matches
        /// UserPrivateAccessButtonDisabledState, which SetAccessBanners reads back as the unchecked
        /// state.
        /// </summary>
        private void PrivateAccessBanner_ToggleButtonStateChanged(bool state)
        {
            privateAccessBanner.UseDisabledIcon = privateAccessBanner.ToggleButtonVisible && !privateAccessBanner.ToggleButtonChecked;

            ConnectionManager.Instance.ServiceCommunication.SendPrivateAccessButtonState(!state);

            // Switching private access back on while connected, with expiry pending or already
            // reached, goes straight to reauthentication; btnAuthenticateClick reads neither of
            // the null arguments.
            if (!privateAccessBanner.UseDisabledIcon && connectPanelState == ConnectPanelState.Connected)
            {
                if (_sessionExpiredCanReauth || SessionWillExpireTimer.Enabled)
                    btnAuthenticateClick(null, null);
            }
        }

        /// <summary>
        /// Called only from the Connected branch once mStateExtra is set. It chooses which of the
        /// internet, private and red banners show, where they sit, and the toggle and icon flags.
        /// </summary>
        private void SetAccessBanners()
        {
            var accessLevel = mStateExtra.AccessLevel;
            // Internet access with the private access button shown is drawn as Full with the
            // expired icon; the Full branch keeps that icon only for this case.
            if (mStateExtra.AccessLevel == SdpAccessLevel.InternetOnly && mStateExtra.ShowUserPrivateAccessButton)
            {
                accessLevel = SdpAccessLevel.Full;
                privateAccessBanner.UseExpiredIcon = true;
            }

            switch (accessLevel)
            {
                case SdpAccessLevel.Full: // show Secured access and Private access banners with toggle button
                    // Y positions move up by 27 when the protection banner is in use (466 to 439,
                    // 506 to 479).
                    privateAccessBanner.Location = CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 439) : new Point(15, 466);
                    internetAccessBanner.Location = CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 479) : new Point(15, 506);
                    internetAccessBanner.Visible = true;

                    privateAccessBanner.ToggleButtonChecked = !mStateExtra.UserPrivateAccessButtonDisabledState;
                    privateAccessBanner.ToggleButtonVisible = mStateExtra.ShowUserPrivateAccessButton;
                    internetAccessBanner.ToggleButtonVisible = privateAccessBanner.ToggleButtonVisible;
                    // True only for the InternetOnly-with-button case mapped to Full above,
                    // because only then does accessLevel differ from the reported level.
                    privateAccessBanner.UseExpiredIcon = accessLevel != mStateExtra.AccessLevel;
                    // The disabled icon shows only when the toggle is visible and switched off.
                    privateAccessBanner.UseDisabledIcon = privateAccessBanner.ToggleButtonVisible && !privateAccessBanner.ToggleButtonChecked;
                    privateAccessBanner.Visible = true;
                    redAccessBanner.Visible = false;
                    break;
                case SdpAccessLevel.WanOnly: // show Private access banner with toggle button
                    privateAccessBanner.Location = CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 439) : new Point(15, 466);
                    privateAccessBanner.ToggleButtonChecked = !mStateExtra.UserPrivateAccessButtonDisabledState;
                    privateAccessBanner.ToggleButtonVisible = mStateExtra.ShowUserPrivateAccessButton;
                    privateAccessBanner.UseDisabledIcon = privateAccessBanner.ToggleButtonVisible && !privateAccessBanner.ToggleButtonChecked;
                    internetAccessBanner.Visible = false;
                    privateAccessBanner.Visible = true;
                    redAccessBanner.Visible = false;
                    break;
                case SdpAccessLevel.InternetOnly: // show Internet access banner with toggle button hidden; optional red Private access banner
                    internetAccessBanner.Location = CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 479) : new Point(15, 506);
                    internetAccessBanner.ToggleButtonVisible = false;
                    internetAccessBanner.Visible = true;
                    privateAccessBanner.Visible = false;
                    // When low confidence could reach Full on reauthentication, the red banner
                    // stays hidden; otherwise it shows unless the state sets HideNoPrivateAccess.
                    if (mStateExtra.LowConfidence && mStateExtra.AccessLevelForHighConfidence == SdpAccessLevel.Full)
                    {
                        redAccessBanner.Visible = false;
                    }
                    else
                    {
                        redAccessBanner.Location = CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 439) : new Point(15, 466);
                        redAccessBanner.Visible = !mStateExtra.HideNoPrivateAccess;
                    }
                    break;
                default:
                    internetAccessBanner.Visible = false;
                    privateAccessBanner.Visible = false;
                    redAccessBanner.Visible = false;
                    break;
            }

            // A user who switched private access off does not get the expiry banner.
            if (mStateExtra.ShowUserPrivateAccessButton && mStateExtra.UserPrivateAccessButtonDisabledState)
                sessionExpiresBanner.SetVisible(false);

            // A banner that is still showing moves above the banners just arranged.
            if (sessionExpiresBanner.IsVisible())
                sessionExpiresBanner.Location = GetAvailableBannerPosition();
        }

        /// <summary>
        /// Shows the policy message, or an empty description, in a detail box placed relative to
        /// the main form. Communication is paused before the dialog call and resumed after it
        /// returns.
        /// </summary>
        private void OnRedBannerDetails(object sender, EventArgs e)
        {
            var description = String.Empty;
            if (!String.IsNullOrEmpty(mStateExtra?.PolicyMessage))
            {
                description = mStateExtra.PolicyMessage;
            }
            var messageBoxData = new MessageBoxDetailedData()
            {
                caption = Resources.secure_private_access_unavailable,
                captionColor = Color.Black,
                description = description
            };

            MessageDetailedBoxForm messageBoxForm = new MessageDetailedBoxForm()
            {
                Location = new Point(PrinoRixMainForm.Instance.Location.X + 50, PrinoRixMainForm.Instance.Location.Y + 215),
                Data = messageBoxData,
                CaptionFontSize = 16,
                OldLocation = Point.Empty
            };

            ConnectionManager.Instance.PauseCommunication(true);
            PrinoRixMainForm.Instance.ShowShadowDialogBox(messageBoxForm);
            ConnectionManager.Instance.PauseCommunication(false);
        }

        /// <summary>
        /// In tunnelless office mode, Always-On always shows the lock image. Otherwise the button
        /// is unlocked only when AllowConnectButton allows it, which there means a valid manual
        /// PoP.
        /// </summary>
        private void setTunnellessOfficeModeBtnImage()
        {
            if (AccountsManager.Instance.AlwaysOnMode)
            {
                pictureBox1.Image = Properties.Resources.connect_lock;
            }
            else if (AllowConnectButton())
            {
                if (!(_mouseHover && !HasConnectPanelStateChanged()))
                {
                    pictureBox1.Image = Properties.Resources.connect_rest;
                }
            }
            else
            {
                pictureBox1.Image = Properties.Resources.connect_lock;
            }
        }

        private void setConnectingBtnImage()
        {
            // Once the animation player starts, it owns the image and nothing else is needed.
            if (_connectingAnimation.Start())
            {
                return;
            }

            // The tag marks the GIF as already assigned, so repeated redraws do not assign the
            // image again.
            if ((string)pictureBox1.Image.Tag != "connecting_gif")
            {
                pictureBox1.Image = Properties.Resources.connecting;
                pictureBox1.Image.Tag = "connecting_gif";
            }
        }

        /// <summary>
        /// Shows the lock image under Always-On unless trusted-network UI is active; the hover
        /// guard keeps the hover image, as in SetControls.
        /// </summary>
        private void setConnectBtnImage()
        {

            if (!(_mouseHover && !HasConnectPanelStateChanged()))
            {
                if (AccountsManager.Instance.AlwaysOnMode && !_trustedNetworksUI)
                {
                    pictureBox1.Image = Properties.Resources.connect_lock;
                }
                else
                {
                    pictureBox1.Image = Properties.Resources.connected_rest;
                }
            }
        }
        private void BypassEnabled(object obj)
        {
            // Bypass is set unconditionally. SetDisconnected and SetClosing then ignore their
            // events until something moves the state out of Bypass.
            connectPanelState = ConnectPanelState.Bypass;
            SetControls(false);
        }

        private void SetConnectAnonymous(Object sender)
        {
            _anonymousConnect = true;
        }

        private void UnsetConnectAnonymous(Object sender)
        {
            _anonymousConnect = false;
        }

        /// <summary>
        /// Only S2cUTSessionMessage payloads are acted on, and a pending early browser
        /// reauthentication suppresses the expiry UI entirely.
        /// </summary>
        private void SessionWillExpire(Object obj)
        {
            if (obj != null && obj is S2cUTSessionMessage)
            {
                var msg = (S2cUTSessionMessage)obj;

                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name}: Session Timeout: {msg.SessionTimeout}");

                if (msg.EarlyBrowserReauthPending)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + ": early browser reauth pending, suppressing UI");
                    return;
                }

                showSessionWillExpireUI(msg);
            }
        }

        /// <summary>
        /// Only stores and logs the flag; the banner and button image change at the next redraw
        /// that reads _showBlacklist.
        /// </summary>
        private void BlacklistMessage(object obj)
        {
            if (obj != null && obj is bool)
            {
                _showBlacklist = (bool)obj;
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name}: Show blacklist error banner: {_showBlacklist}");
            }
        }

        private void DisposeCustomLogo()
        {
            if (custom_logo != null)
            {
                custom_logo.Dispose();
                custom_logo = null;
            }
        }

        /// <summary>
        /// Clears the custom logo when the info or its path is null or empty, which brings back the
        /// default. A load error disposes any old logo and hides the logo box, and SetLogoSettings
        /// applies the result.
        /// </summary>
        private void DisplayCustomLogo(object data)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { DisplayCustomLogo(data); }));
                }
                catch
                {
                }
                return;
            }

            S2cCoBrandingInfo coBrandingInfo = (S2cCoBrandingInfo)data;

            if ((coBrandingInfo == null) || (String.IsNullOrEmpty(coBrandingInfo.LogoFilePath)))
            {
                DisposeCustomLogo();
                custom_logo_load_failed = false;
            }
            else
            {
                try
                {
                    // Disposed first, so at most one custom image is held.
                    DisposeCustomLogo();
                    custom_logo = Image.FromFile(coBrandingInfo.LogoFilePath);
                    custom_logo_load_failed = false;
                }
                catch (System.Exception ex)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} Load Cytelio's logo. Error: {ex}");
                    DisposeCustomLogo();
                    custom_logo_load_failed = true;
                }
            }

            SetLogoSettings();
        }

        private void ShowBlacklistNotification(bool includeAlwaysOnFailOpen)
        {

            if (_showBlacklist)
                setConnectingBtnImage();

            RefreshErrorBanner(includeAlwaysOnFailOpen);
        }

        /// <summary>
        /// Shown only in Connecting, not WaitForNetwork, and brought to the front above other
        /// banners placed at the same position.
        /// </summary>
        private void UpdateCaptivePortalBanner()
        {
            var showCaptivePortalBanner = connectPanelState == ConnectPanelState.Connecting && _captivePortalDetected;
            if (showCaptivePortalBanner)
            {
                captivePortalBanner.Location = GetAvailableBannerPosition();
                captivePortalBanner.BringToFront();
            }
            captivePortalBanner.Visible = showCaptivePortalBanner;
        }

        /// <summary>
        /// A false payload selects WaitForNetwork; a missing or non-bool payload counts as
        /// connecting.
        /// </summary>
        private void SetConnecting(object obj)
        {
            bool connecting = true;
            if (obj != null && obj is bool)
                connecting = (bool)obj;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = connecting ? ConnectPanelState.Connecting : ConnectPanelState.WaitForNetwork;
            SetControls(_anonymousConnect);
        }

        /// <summary>
        /// Non-bool payloads are ignored without a redraw.
        /// </summary>
        private void SetCaptivePortalDetected(object obj)
        {
            if (obj != null && obj is bool)
            {
                _captivePortalDetected = (bool)obj;
                SetControls(_anonymousConnect);
            }
        }

        private void SetConnected(Object sender)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = ConnectPanelState.Connected;
            SetControls(_anonymousConnect);
        }

        private void SetConnectedUT(Object sender)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = ConnectPanelState.ConnectedUT;
            SetControls(_anonymousConnect);
        }

        private void SetPreLogin(Object sender)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = ConnectPanelState.PreLogin;
            // Pre-login clears the add-user flag before redrawing, so real account fields are
            // shown.
            _anonymousConnect = false;
            SetControls(_anonymousConnect);
        }

        private void SetPreLoginAuthenticatingUser(Object sender, Object data)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = ConnectPanelState.PreLoginAuthenticatingUser;
            SetControls(_anonymousConnect);
        }

        private void SetAuthenticatedUserReturningToPreLogin(Object sender, Object data)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            connectPanelState = ConnectPanelState.AuthenticatedUserReturningToPreLogin;
            _anonymousConnect = false;
            SetControls(_anonymousConnect);
        }

        private void SetDisconnected(Object sender, Object data)
        {
            _anonymousConnect = false;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            // While in Bypass, this event is ignored unless tunnelless office mode is active, so
            // the bypass countdown screen stays up.
            if (connectPanelState != ConnectPanelState.Bypass || ConnectionManager.Instance.TunnellessOfficeModeActive())
            {
                connectPanelState = ConnectPanelState.Disconnected;
                SetControls(false);
            }
        }

        private void SetClosing(object obj)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            // Closing is not applied over Bypass.
            if (connectPanelState != ConnectPanelState.Bypass)
            {
                connectPanelState = ConnectPanelState.Closing;
                SetControls(false);
            }
        }

        /// <summary>
        /// Runs on the UI thread and does nothing while hidden. Behind a trusted network outside
        /// office mode it enables the trusted-network UI, and when Always-On is in Bypass it
        /// returns to Disconnected and publishes a disconnect request. Off a trusted network it
        /// clears that UI and shows the Always-On label when Always-On is set.
        /// </summary>
        private void SetTrustedNetwork(object obj)
        {
            DraroTix.Model.WinFormsUtils.InvokeIfRequired(this, () =>
            {
                if (!this.IsVisible)
                    return;

                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);

                if (ConnectionManager.Instance.BehindTrustedNetwork)
                {
                    if (ConnectionManager.Instance.IsOfficeMode)
                    {
                        Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name + " In office mode - do not display trusted network state");
                        // Office mode leaves _trustedNetworksUI unchanged.
                        return;
                    }
                    // Disconnect from bypass after we arrive at a trusted wifi network
                    if (AccountsManager.Instance.AlwaysOnMode && connectPanelState == ConnectPanelState.Bypass)
                    {
                        connectPanelState = ConnectPanelState.Disconnected;
                        EventManager.Instance.publish(GuiEvents.Request_Disconnect, this, MethodBase.GetCurrentMethod().Name);
                    }
                    ShowTrustedNetworkUI(true);
                }
                else
                {
                    ShowTrustedNetworkUI(false);

                    if (AccountsManager.Instance.AlwaysOnMode)
                    {
                        ShowAlwaysOnUI(true);
                    }
                }
            });
        }

        /// <summary>
        /// Redraws whenever the panel gets a new parent while visible; the first such time it also
        /// starts the automatic add-user flow when AutoLaunch is set.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} IsVisible={IsVisible}");

            if (!IsVisible)
                return;

            SetControls(_anonymousConnect);
            if (_firstRun)
            {
                if (ConnectionManager.Instance.AutoLaunch)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, "AutoLaunch active, initiate automatic add user");
                    ConnectionManager.Instance.SendVPNAddUserStart(false);
                }

                _firstRun = false;
            }
        }

        /// <summary>
        /// Periodic state refresh: stores the state extra, writes the connection timer and PoP
        /// name, refreshes trusted-network and Always-On UI, and redraws.
        /// </summary>
        private void UpdateState(object obj, object data)
        {
            if (!IsVisible)
                return;

            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { UpdateState(obj, data); }));
                }
                catch
                {
                }
                return;
            }

            SdpAppState appState = (obj as SdpAppState?).GetValueOrDefault(); // Treat null state as App.Init
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            if (data == null)
            {
                mStateExtra = null;
                labelSubTitle.Text = string.Empty;
                userInfoBanner.SetPopName(string.Empty);
            }
            else
            {
                mStateExtra = data as S2cVPNStateExtra;

                // The PoP name comes from the SNme field.
                userInfoBanner.SetPopName(mStateExtra.SNme);

                if (mStateExtra.ShowConnectionTimer)
                {
                    // Elapsed seconds split into whole days and a clock. For example, 3725 seconds
                    // gives "01:02:05", 90061 gives "1 day, 01:01:01", and 200000 gives "2 days,
                    // 07:33:20".
                    TimeSpan ts = TimeSpan.FromSeconds(mStateExtra.NowTime - mStateExtra.StartTime);
                    int days = (int)Math.Floor(ts.TotalDays);
                    if (days == 0)
                        labelSubTitle.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
                    else if (days == 1)
                        labelSubTitle.Text = string.Format("1 day, {0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
                    else
                        labelSubTitle.Text = string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}", days, ts.Hours, ts.Minutes, ts.Seconds);
                }
                else
                {
                    labelSubTitle.Text = string.Empty;
                }
            }

            // This only switches the trusted-network UI on; SetTrustedNetwork, called from
            // SetControls below, switches it off.
            if (ConnectionManager.Instance.BehindTrustedNetwork && !ConnectionManager.Instance.IsOfficeMode)
            {
                ShowTrustedNetworkUI(true);
            }

            bool enableAlwaysOn = ConnectionManager.Instance.EffectiveAlwaysOn;

            // Always-On counts as enabled when the connection manager reports it, or when the
            // account setting is on in any state but PreLogin.
            if (connectPanelState != ConnectPanelState.PreLogin)
                enableAlwaysOn |= AccountsManager.Instance.AlwaysOnMode;

            // A bypass that lapses into WaitingForCredentials without Always-On falls back to
            // Disconnected before the redraw.
            if (!enableAlwaysOn && connectPanelState == ConnectPanelState.Bypass && appState == SdpAppState.WaitingForCredentials)
                connectPanelState = ConnectPanelState.Disconnected;

            ShowAlwaysOnUI(enableAlwaysOn);

            SetControls(_anonymousConnect);
        }

        /// <summary>
        /// Draws the hover image (select true) or rest image for the current state. States without
        /// a case here, such as WaitForNetwork and the two pre-login authentication states, keep
        /// their image.
        /// </summary>
        private void SetPicture(bool select)
        {
            switch (connectPanelState)
            {
                case ConnectPanelState.Connected:
                    // A blacklisted site keeps the connecting animation instead of any connected
                    // image.
                    if (_showBlacklist)
                    {
                        setConnectingBtnImage();
                        break;
                    }

                    if (AccountsManager.Instance.AlwaysOnMode && !_trustedNetworksUI)
                    {
                        pictureBox1.Image = (select) ? Resources.connect_lock_hover : Resources.connect_lock;
                    }
                    else
                    {
                        pictureBox1.Image = (select) ? Resources.connected : Resources.connected_rest;
                    }
                    break;
                case ConnectPanelState.ConnectedUT:
                    if (_showBlacklist)
                    {
                        setConnectingBtnImage();
                        break;
                    }

                    pictureBox1.Image = (select) ? Resources.connected : Resources.connected_rest;
                    break;
                case ConnectPanelState.Connecting:
                    setConnectingBtnImage();
                    break;
                case ConnectPanelState.Disconnected:
                case ConnectPanelState.PreLogin:
                    if (AllowConnectButton())
                    {
                        pictureBox1.Image = (select) ? Resources.connect_hover : Resources.connect_rest;
                    }
                    else
                    {
                        pictureBox1.Image = Resources.connect_lock;
                    }
                    break;
                case ConnectPanelState.Bypass:
                    if (AllowConnectButton())
                    {
                        pictureBox1.Image = (select) ? Resources.bypass_disconnect_click : Resources.bypass_disconnect_hover;
                    }
                    else
                    {
                        pictureBox1.Image = Resources.connect_lock;
                    }
                    break;
                case ConnectPanelState.Closing:
                    pictureBox1.Image = (select) ? Resources.connect_hover : Resources.connect_rest;
                    break;
            }
        }

        /// <summary>
        /// Decides whether a click connects or disconnects directly; false sends BtnClick to the
        /// bypass path. Outside tunnelless office mode, Always-On blocks the button only outside
        /// Bypass, Disconnected and PreLogin, and only when not behind a trusted network.
        /// </summary>
        private bool AllowConnectButton()
        {
            if (ConnectionManager.Instance.TunnellessOfficeModeActive())
            {
                // With Always-On in tunnelless office mode, only a Bypass can be ended with the
                // button.
                if (AccountsManager.Instance.AlwaysOnMode)
                    return connectPanelState == ConnectPanelState.Bypass;
                else
                {
                    //Connect button is enable only when the manual pop selection has a valid pop.
                    //bypass is enabled if it has a valid pop as well.
                    if (AccountsManager.Instance.ValidManualPop())
                        return true;
                    else
                        return false;
                }
            }

            return !AccountsManager.Instance.AlwaysOnMode ||
                connectPanelState == ConnectPanelState.Bypass == true ||
                connectPanelState == ConnectPanelState.Disconnected == true ||
                connectPanelState == ConnectPanelState.PreLogin == true ||
                ConnectionManager.Instance.BehindTrustedNetwork == true ? true : false;
        }

        private void BtnClick()
        {
            string caller = System.Reflection.MethodBase.GetCurrentMethod().Name;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info,
                $"{this.Name}.{caller}: AlwaysOnMode={AccountsManager.Instance.AlwaysOnMode}, ConnectPanelState={connectPanelState}, " +
                $"IsOfficeMode={ConnectionManager.Instance.IsOfficeMode}, ValidManualPop={AccountsManager.Instance.ValidManualPop()}, " +
                $"ConnectDisconnectDelay={_ConnectDisconnectDelay}, BehindTrustedNetwork={ConnectionManager.Instance.BehindTrustedNetwork}");

            if (AllowConnectButton())
            {
                // An accepted click arms the one-second debounce before publishing; Closing is
                // refused.
                if (!_ConnectDisconnectDelay && connectPanelState != ConnectPanelState.Closing)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{caller}: Allowed");
                    _ConnectDisconnectDelay = true;
                    ConnectDisconnectDelayTimer.Start();

                    // PreLoginAuthenticatingUser and AuthenticatedUserReturningToPreLogin accept
                    // the click and start the debounce but publish nothing.
                    switch (connectPanelState)
                    {
                        case ConnectPanelState.Closing:
                        case ConnectPanelState.PreLoginAuthenticatingUser:
                        case ConnectPanelState.AuthenticatedUserReturningToPreLogin:
                            break;
                        case ConnectPanelState.Connected:
                            EventManager.Instance.publish(GuiEvents.Request_Disconnect, this, caller);
                            break;
                        case ConnectPanelState.Connecting:
                        case ConnectPanelState.WaitForNetwork:
                            EventManager.Instance.publish(GuiEvents.Request_Disconnect, this, caller);
                            break;
                        case ConnectPanelState.Disconnected:
                        case ConnectPanelState.PreLogin:
                            EventManager.Instance.publish(GuiEvents.Request_Connect, this, caller);
                            break;
                        case ConnectPanelState.Bypass:
                            EventManager.Instance.publish(GuiEvents.Request_StopBypass, this);
                            break;
                        case ConnectPanelState.ConnectedUT:
                            EventManager.Instance.publish(GuiEvents.Request_Disconnect, this, caller);
                            break;
                    }
                }
                else
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{caller}: Ignored");
                }
            }
            else
            {
                // When the button is locked, a click asks for a bypass if one is allowed. The form
                // collects a reason or a PIN code according to the account BypassType, and only an
                // OK result publishes Request_Bypass.
                if (ConnectionManager.Instance.bypassRequestAllowed())
                {
                    // Prompt for bypass pin code or reauthentication
                    var bypassType = AccountsManager.Instance.BypassType;
                    var bypassForm = new EnterBypassForm() { BypassType = bypassType };
                    bypassForm.Message = (bypassType == BypassType.RequiresUserReason ? Resources.bypass_text_reason : Resources.bypass_text_pincode);

                    bypassForm.Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);
                    PrinoRixMainForm.Instance.ShowShadowDialogBox(bypassForm);
                    if (bypassForm.DialogResult == DialogResult.OK)
                    {
                        BypassRequest bypassRequest = new BypassRequest { PinCode = bypassForm.PinCode, UserReasonText = bypassForm.UserReasonText };
                        EventManager.Instance.publish(GuiEvents.Request_Bypass, bypassRequest);
                    }
                }
                else
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{caller}: Ignored");
                }
            }
        }

        private bool IsInBounds(Point p)
        {
            // Euclidean distance from the picture centre. With the 230x277 picture the centre is
            // (115,138): (160,138) is 45 away and counts, while (175,198) is about 84.9 away and
            // does not.
            Point center = new Point(pictureBox1.Width / 2, pictureBox1.Height / 2);
            double distanceFromCenter = Math.Sqrt(Math.Pow(p.X - center.X, 2) + Math.Pow(p.Y - center.Y, 2));
            return _connectButtonMouseClickRadius > distanceFromCenter;
        }

        private void btnAuthenticateClick(Object sender, EventArgs e)
        {
            // Reauthentication is requested only in Connected or ConnectedUT; in any other state
            // the click is only logged. The expiry banner click uses this handler too.
            if (connectPanelState == ConnectPanelState.Connected || connectPanelState == ConnectPanelState.ConnectedUT)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Authenticate Clicked");
                EventManager.Instance.publish(GuiEvents.Request_Reauthenticate, this);
            }
            else
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} Authenticate Clicked: Ignored (connectPanelState={connectPanelState})");
        }

        private void btnScanClick(object sender, EventArgs e)
        {
            // The request depends on the last reported scan flag, so a click before an update
            // arrives follows the previous value.
            if (!_isScanRunning)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Start On demand Scan");
                EventManager.Instance.publish(GuiEvents.EppStartOnDemandScanning, this);
            }
            else
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Stop On demand Scan");
                EventManager.Instance.publish(GuiEvents.EppStopOnDemandScanning, this);
            }
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks outside the hit circle do nothing here; MouseDown uses them to drag the
            // window.
            if (IsInBounds(e.Location))
                BtnClick();
        }

        /// <summary>
        /// Reads the cursor position itself rather than taking it from the event args. It redraws
        /// only when the cursor crosses the circle edge, and never while Connecting, so the
        /// animation is not replaced by a hover image.
        /// </summary>
        private void PictureBox1_MouseMove(object sender, EventArgs e)
        {
            Point cp = pictureBox1.PointToClient(Cursor.Position);

            bool inBounds = IsInBounds(cp);
            _mouseHover = inBounds;
            if ((connectPanelState != ConnectPanelState.Connecting) && (_prevInBounds != inBounds))
            {
                _prevInBounds = inBounds;
                SetPicture(inBounds);
            }
        }

        private void PictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // Clears hover only; _prevInBounds keeps its last value.
            _mouseHover = false;
        }

        private void ConnectDisconnectDelayTimer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer one-shot, so the debounce ends after one
            // interval.
            ConnectDisconnectDelayTimer.Stop();
            _ConnectDisconnectDelay = false;
        }

        private void SessionWillExpireTimer_Tick(object sender, EventArgs e)
        {
            // Each tick subtracts Interval/1000, which is 1 second at the 1000 ms interval. For
            // example, a 60 s timeout with the 8 s hold-back returns early for 7 ticks. On the 8th
            // tick the counter hits 0, SessionWillExpireDelayed is published with 52 s, and the
            // banner appears in that same tick.
            _sessionRemainingTimeSecs -= SessionWillExpireTimer.Interval / 1000;

            if (_expireDelayCounter > 0)
            {
                _expireDelayCounter -= SessionWillExpireTimer.Interval / 1000;

                if (_expireDelayCounter > 0)
                    return;
                else
                {
                    _expireDelayCounter = 0;
                    EventManager.Instance.publish(GuiEvents.SessionWillExpireDelayed, TimeSpan.FromSeconds(_sessionRemainingTimeSecs), _privateAccessExpired);
                }
            }

            // At zero the countdown UI closes. Without confidence levels the client
            // reauthenticates at once, after SetReauthCancelNoDisconnect(false); with them it only
            // sets the expired text on the banner.
            if (_sessionRemainingTimeSecs < 1)
            {
                HideSessionWillExpireUI();

                if (!_expirationConfidenceLevelsSupported)
                {
                    ConnectionManager.Instance.SetReauthCancelNoDisconnect(false);
                    btnAuthenticateClick(null, null);
                }
                else
                {
                    sessionExpiresBanner.SetExpirationText(Resources.secured_private_access_expired);
                }
            }
            else
            {
                string intervalText = Utils.FormatExpirationInterval(TimeSpan.FromSeconds(_sessionRemainingTimeSecs));
                // The banner is shown once, when it is not already visible and state is known,
                // unless the private access toggle is shown and switched off; its text is
                // refreshed on every tick.
                if (!sessionExpiresBanner.IsVisible() && mStateExtra != null)
                {
                    if (!mStateExtra.ShowUserPrivateAccessButton || !mStateExtra.UserPrivateAccessButtonDisabledState)
                    {
                        Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Showing 'Session will expire' banner, time=" + intervalText);
                        sessionExpiresBanner.Location = GetAvailableBannerPosition();
                        sessionExpiresBanner.SetVisible(true);
                        sessionExpiresBanner.BringToFront();
                    }
                }

                if (_privateAccessExpired)
                    sessionExpiresBanner.SetExpirationText(Resources.secured_private_access_will_expire + " " + intervalText);
                else
                    sessionExpiresBanner.SetExpirationText(Resources.secured_access_will_expire + " " + intervalText);
            }
        }

        /// <summary>
        /// Picks the position above the visible access banners, shifted up when UsingEppIPC is set.
        /// Without it: private plus internet gives (15,388), either one alone gives (15,428), and
        /// none gives (15,472); the red banner with no internet banner also falls to (15,472).
        /// </summary>
        private Point GetAvailableBannerPosition()
        {
            if (privateAccessBanner.Visible || redAccessBanner.Visible)
                if (internetAccessBanner.Visible)
                    return CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 359) : new Point(15, 388);
            if (privateAccessBanner.Visible || internetAccessBanner.Visible)
                return CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 399) : new Point(15, 428);

            return CytelioRegistry.Instance.UsingEppIPC() ? new Point(15, 439) : new Point(15, 472);
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsInBounds(e.Location))
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Releasing capture and sending WM_NCLBUTTONDOWN with HTCAPTION to the main
                    // form makes Windows drag the window as if its title bar were pressed.
                    NativeMethods.ReleaseCapture();
                    NativeMethods.SendMessage(PrinoRixMainForm.Instance.Handle, NativeMethods.WM_NCLBUTTONDOWN, (IntPtr)NativeMethods.HTCAPTION, IntPtr.Zero);
                }
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Shows the lock image only when connected, outside trusted-network UI and not hovered; a
        /// false argument leaves the current image. The policy label follows the argument except
        /// while trusted-network UI is active.
        /// </summary>
        private void ShowAlwaysOnUI(bool alwaysOnModeEnabled)
        {
            if (!_trustedNetworksUI //don't show this UI when inside a trusted network
                && connectPanelState == ConnectPanelState.Connected
                && !_mouseHover) //leave mouse hover state as is
            {
                pictureBox1.Image = alwaysOnModeEnabled ? Properties.Resources.connect_lock : pictureBox1.Image;
            }

            labelAlwaysOnPolicyEnabled.Visible = _trustedNetworksUI ? false : alwaysOnModeEnabled;
        }

        /// <summary>
        /// Only the Disconnected subtitle is rewritten, but the flag is set in every state.
        /// </summary>
        private void ShowTrustedNetworkUI(bool showTrustedNetworkUIEnabled)
        {
            if (connectPanelState == ConnectPanelState.Disconnected)
            {
                labelSubTitle.Text = showTrustedNetworkUIEnabled ? "Trusted Network Detected" : string.Empty;
            }

            _trustedNetworksUI = showTrustedNetworkUIEnabled;
        }

        /// <summary>
        /// Presents an expiry notice. It ignores the notice in office mode and hides it for
        /// high-confidence sessions; a positive timeout starts or updates the countdown, and a zero
        /// or negative one marks expiry.
        /// </summary>
        private void showSessionWillExpireUI(S2cUTSessionMessage msg)
        {
            var timeoutSeconds = msg.SessionTimeout;
            var canUseWinAuth = msg.CanUseWinAuth;
            // Low confidence counts only when reauthentication would change the access level to
            // something other than None.
            var lowConfidence = msg.LowConfidence && msg.AccessLevel != msg.AccessLevelForHC && msg.AccessLevelForHC != SdpAccessLevel.None;

            _expirationConfidenceLevelsSupported = msg.ConfidenceLevelsSupported;
            _privateAccessExpired = _expirationConfidenceLevelsSupported && msg.AccessLevel == SdpAccessLevel.InternetOnly;

            if (_expirationConfidenceLevelsSupported && msg.AccessLevel != SdpAccessLevel.None && ConnectionManager.Instance.IsOfficeMode)
            {
                // no need to notify user about expiring level when in office mode - we don't need reauth in office mode
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name} expire notification ignored in office mode, msg access level: {msg.AccessLevel}");
                HideSessionWillExpireUI();
                return;
            }

            if (timeoutSeconds > 0)
            {
                // With confidence levels supported, only low-confidence sessions get a countdown.
                if (_expirationConfidenceLevelsSupported && !lowConfidence)
                {
                    HideSessionWillExpireUI();
                    return;
                }

                // Eight seconds or less leaves no room for the hold-back, so the event is
                // published at once.
                if (timeoutSeconds <= expireUIDelaySec)
                {
                    canUseWinAuth = false;
                }

                _sessionRemainingTimeSecs = timeoutSeconds;

                // A new countdown starts with the hold-back. A running one keeps its counter,
                // takes the new remaining time and republishes immediately.
                if (!SessionWillExpireTimer.Enabled)
                {
                    _expireDelayCounter = canUseWinAuth ? expireUIDelaySec : 0;
                    SessionWillExpireTimer.Start();

                    if (!canUseWinAuth)
                        EventManager.Instance.publish(GuiEvents.SessionWillExpireDelayed, TimeSpan.FromSeconds(_sessionRemainingTimeSecs), _privateAccessExpired);
                }
                else
                {
                    EventManager.Instance.publish(GuiEvents.SessionWillExpireDelayed, TimeSpan.FromSeconds(_sessionRemainingTimeSecs), _privateAccessExpired);
                }
            }
            else
            {
                // A zero or negative timeout with confidence levels marks private access expired
                // for low-confidence sessions and otherwise changes nothing.
                if (_expirationConfidenceLevelsSupported)
                {
                    if (lowConfidence)
                    {
                        HideSessionWillExpireUI();
                        sessionExpiresBanner.SetExpirationText(Resources.secured_private_access_expired);
                    }
                }
                else
                {
                    // if timeoutSeconds hasn't valid value, hide expire UI
                    EventManager.Instance.publish(GuiEvents.SessionWillExpireDelayed, TimeSpan.Zero);
                    HideSessionWillExpireUI();
                }
            }
        }

        /// <summary>
        /// The object parameter matches the handler shape for the HideSessionWillExpireBanner
        /// event.
        /// </summary>
        private void HideSessionWillExpireUI(object obj = null)
        {
            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { HideSessionWillExpireUI(obj); }));
                }
                catch
                {
                }
                return;
            }
            if (sessionExpiresBanner.IsVisible())
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, this.Name + "." + MethodBase.GetCurrentMethod().Name + " Hiding 'Session will expire' banner");
                sessionExpiresBanner.SetVisible(false);
            }

            // The countdown stops even when the banner was already hidden.
            SessionWillExpireTimer.Stop();
        }

        /// <summary>
        /// Answers a JSON request with the current title, the remaining session seconds and the PAC
        /// setting, stored as indented JSON in the registry singleton's JSON property; a
        /// serialization error stores an empty string instead.
        /// </summary>
        private void HandleUIStateJsonRequest(object obj)
        {
            var uiState = new JsonUIState();
            uiState.UIState = labelTitle.Text;

            if (sessionExpiresBanner.IsVisible() && _sessionRemainingTimeSecs > 0)
                uiState.SessionRemainTimeSeconds = _sessionRemainingTimeSecs;

            uiState.PacFileUrlSet = CytelioRegistry.Instance.PacFileUrlSet;

            try
            {
                string jsonDump = JsonConvert.SerializeObject(uiState, Formatting.Indented);
                CytelioRegistry.Instance.CytelioJson = jsonDump;
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{this.Name}.{MethodBase.GetCurrentMethod().Name} Exception while serializing UI state: {ex}");
                CytelioRegistry.Instance.CytelioJson = string.Empty;
            }
        }
    }
}
