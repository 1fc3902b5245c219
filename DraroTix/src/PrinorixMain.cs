/*
 * Declares enumerations for the style of an authentication response page, the sign-in mode, the
 * GUI event codes (grouped by comments according to their source) and the side-panel and screen
 * identifiers. All are int-backed with values assigned in declaration order, so each member's
 * number depends on its position.
 */
using System.Linq;

namespace DraroTix
{
    internal enum AuthResponsePageStyle { Success, Error, Neutral }

    /// <summary>
    /// NoSSO is 0, the value an unassigned field of this type holds.
    /// </summary>
    public enum Authentication { NoSSO, SSO, UnauthTunnel };

    /// <summary>
    /// Values follow position: Splash2Done is 0 and Side_Home, the first GUI-side entry, is 21.
    /// Inserting a member anywhere renumbers every member after it, and anything that stores or
    /// compares these as integers would then see different codes.
    /// </summary>
    public enum GuiEvents
    {
        Splash2Done, // this message is declaring the Splash 2 is done
        SetScreen,
        SignInTab,
        SignIn_UTDone,
        SignIn_UTCancel,
        BrowserNavigate,
        CredentialUpdate,
        CredentialMigrated,
        BrowserSetManualPop,
        BrowserCancelNavigation,
        BrowserExternal,
        BrowserRedirect,
        BrowserClearCookies,
        SessionWillExpire,
        SessionWillExpireDelayed,
        CoBrandingInfoUpdate,
        UserFeedbackConfig,
        BrowserRedirectUpdateRegVals,
        SSO_CloseMsg,
        BehindTrustedNetwork,
        LocalSplitTunnelUploadResult,

        // from GUI side
        Side_Home,
        Side_Stats,
        Side_Users,
        Side_Settings,
        Side_About,
        SetGUIAlwaysOnLock,
        SetGUI_ConnectOnBoot,
        SetGUI_StartMinimized,
        SetGUI_SplitTunnel,

        // from Wellness Status message
        State_Connecting,
        State_Connected,
        State_Closing,
        State_Disconnected,
        State_Bypass,
        State_ConnectedUT,
        State_PreLogin,
        State_PreLoginAuthenticatingUser,
        State_AuthenticatedUserReturningToPreLogin,
        State_CaptivePortal,
        State_Changed,

        // from client to back-end over pipe
        Request_Connect,
        Request_Disconnect,
        Request_ConnectAddUser,
        Request_ConnectExistingUser,
        Request_SelectUser,
        Request_DeleteUser,
        Request_Reauthenticate,
        Statistic_Update,
        IdentityData_Update,
        ControlPlaneDetails_Update,
        Request_Bypass,
        Request_StopBypass,
        BypassEnabled,
        BypassDisabled,
        ContactSupport_progress,
        ContactSupport_SetType,
        ContactSupport_FinishedUploading,

        // from client side
        New_Version,
        New_Version_Dialog,
        New_Version_Download,
        New_Version_Snooze,
        New_Version_UserCheck,
        Exit_Application,
        Show_SuccessMessage,
        Error_ServiceProblem,
        Error_TunnelDevice,
        Error_NoAdapter,
        Show_ErrorMessage,
        CaptivePortal_Message,
        VersionUpdateError,
        Show_BlacklistMsg,
        SupportAssistEnabled,
        FeedbackNotificationEvent,
        ShowFeedbackNotification,
        HideSessionWillExpireBanner,
        BringForward,
        MinimizeToTray,
        SetTopmostWindow,
        TemporaryShow,
        UserNotification,

        //Headless
        HeadlessSignIn,
        HeadlessSignInExpired,

        // browser context event
        JsonRequest,
        // epp events
        EppStateAndStats,
        EppGetQuarantineList,
        EppQuarantineListUpdate,
        EppStartOnDemandScanning,
        EppStopOnDemandScanning,
        EppIpcConnection,
        EppUserNotification,
        EppLogsUploadBtnClicked,
        EppFinishedUploadLogs,
        VDISessionList,

        //Anti-tamper event 
        AntiTamperState_Update,
        ATReqSucceeded,
        ATReqFailed,

        // manual pop selection events
        EnableManualPopSelectionFeature,
        EnableSaveButton,
        UpdateWithUsersPanelState,
        SetUserControlsForManualPopSelection,
        ValidateManualPopIpAndReconnect,

        // theme events
        SystemTheme_Changed, //OS theme Dark<->Light
        AppTheme_Changed,     //App theme Dark<->Light

        /// <summary>
        /// These two sit outside any commented group and, as the last members, hold the highest
        /// values; appending after them leaves every earlier code unchanged.
        /// </summary>
        WlanSignalQualityChanged,
        GUIEventServiceMigrateCredentialsResponse,
    }

    /// <summary>
    /// Side_Home is 2 here but 21 in GuiEvents, so a value of one enum must be mapped to the other
    /// by name, never by casting its integer.
    /// </summary>
    public enum MainParts
    {
        /// <summary>
        /// None is 0, the value a default-initialized MainParts holds.
        /// </summary>
        None,
        Screen_Splash,
        Side_Home,
        Side_Stats,
        Side_Users,
        Side_Settings,
        Side_About,
        Side_UserFeedback,
        Side_Protection,
        Side_Support,
        Side_Diagnostics,
        /// <summary>
        /// Screen_Connect is 11, the first of the Screen_ run that follows Screen_Splash and the
        /// nine Side_ entries.
        /// </summary>
        Screen_Connect,
        Screen_Statistics,
        Screen_Users,
        Screen_Settings,
        Screen_ContactSupport,
        Screen_About,
        Screen_Browser,
        Screen_UserFeedback,
        Screen_Protection,
        Screen_Support,
        Screen_Diagnostics,
        /// <summary>
        /// SidePanel, at 22, is not a Screen_ entry even though it follows them, so a numeric range
        /// counted up from Screen_Connect would take it in.
        /// </summary>
        SidePanel,
        Screen_ConnectConditional,
        /// <summary>
        /// Screen_Test is 24, the highest value.
        /// </summary>
        Screen_Test
    }
}
