/*
 * Wraps the Windows registry for the VPN client. It reads and writes values under the product key
 * in HKCU and HKLM through the 64-bit view. Typed string, number and byte helpers log failures and
 * return the caller's default instead of throwing. One shared instance is built by the static
 * constructor; its constructor calls Update and reads the feedback, legacy support and UI-mode
 * values once, and those results stay cached in fields. Most other properties read the registry on
 * every access and pick between a main value and a fallback value, often with 9999 as the not-set
 * marker. The PAC URL methods and the generic backup and restore methods keep a saved copy in
 * HKCU.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace DraroTix.Model
{
    /// <summary>
    /// The constructor is private, so Instance is the only object and every caller reaches the
    /// non-static properties through it.
    /// </summary>
    public class CytelioRegistry
    {
        /// <summary>
        /// Runs once, before the first use of any static member, and builds Instance, so the
        /// registry reads in the private constructor happen at that moment.
        /// </summary>
        static CytelioRegistry()
        {
            Instance = new CytelioRegistry();
            // Logging switch named GPOSettings with Verbose as its default level; every helper
            // below passes it to Log.WriteLineEx for its error and trace lines.
            m_TraceSwitchGPOSettings = new TraceSwitch("GPOSettings", "", "Verbose");
        }

        /// <summary>
        /// Calling this at startup forces the static constructor, so the singleton's registry reads
        /// happen then rather than on first property access; once the type is initialised, later
        /// calls only read the property.
        /// </summary>
        public static void Create()
        {
            // The read exists only for its side effect of triggering type initialisation.
            _ = Instance;
        }

        /// <summary>
        /// A path relative to the hive root; each helper opens it from the chosen hive in the
        /// 64-bit view, so the same path is used under HKCU and HKLM.
        /// </summary>
        public const string DraroTixVPNSubKeyName = @"SOFTWARE\DraroTixVPN";
        public const string CredentialsV5RegistrySubkey = DraroTixVPNSubKeyName + @"\CredentialsV5";
        public const string UserFeedbackRegistrySubkey = DraroTixVPNSubKeyName + @"\UserFeedback";

        public const string szAutentication = "Authentication";
        public const string szGPOConnectOnBoot = "ConnectOnBoot";
        public const string szGPOStartMinimized = "StartMinimized";
        public const string szNeverOff = "NeverOff";
        public const string szSSO_MessageExpiredTimeout = "SSO_MessageExpiredTimeout";
        public const string szSSO_CloseTimeout = "SSO_CloseTimeout";
        public const string szVersion = "version";
        public const string szPrevVersion = "versionPrev";

        /// <summary>
        /// Update compares the Authentication value in each hive with this text using an exact,
        /// case-sensitive match to decide OnlySSOMode.
        /// </summary>
        public const string szSSO_Only = "sso only";

        public const string szConnect_At_Boot = "connect_at_boot";
        public const string szGUIStartMinimized = "start_minimized";

        public const string szSplit_Tunnel_Enabled = "split_tunnel_enabled";

        // legacy IAS (v1) browser parameter
        public const string szCefIasIpv4 = "CefIasIpv4";
        public const string szCefIasTls12 = "CefIasTls12";
        public const string szCefEnablePostMethod = "CefEnablePostMethod"; // this determines whether we use GET requests for IAS or POST requests. This is a workaround for an issue in CEFsharp
        public const string szCefEnablePostMethodCMA = "CefEnablePostMethodCMA";

        // Embedded browser overrides (HKLM):
        //   reg add HKLM\SOFTWARE\DraroTixVPN /v UseWebView2EmbeddedAuthBrowser /t REG_DWORD /d 1 /f   (force WebView2)
        //   reg add HKLM\SOFTWARE\DraroTixVPN /v UseWebView2EmbeddedAuthBrowser /t REG_DWORD /d 0 /f   (force CEF)
        // Unset HKLM switch falls back to HKLM UseWebView2EmbeddedAuthBrowserGP.
        public const string szUseWebView2EmbeddedAuthBrowser = "UseWebView2EmbeddedAuthBrowser";
        public const string szUseWebView2EmbeddedAuthBrowserGP = "UseWebView2EmbeddedAuthBrowserGP";

        // Device-code flow QR rendering:
        //   reg add HKLM\SOFTWARE\DraroTixVPN /v DeviceCodeQrEnabled /t REG_DWORD /d 0 /f
        // Unset HKLM value falls back to HKLM DeviceCodeQrEnabledGP.
        public const string szDeviceCodeQrEnabled = "DeviceCodeQrEnabled";
        public const string szDeviceCodeQrEnabledGP = "DeviceCodeQrEnabledGP";

        // ST configuration
        public const string szST_Conf_legacy = "ST_Conf";
        public const string szST_ConfName = "ST_ConfName";

        /// <summary>
        /// Name of the HKCU value where SetAutoConfigURL keeps the user's previous AutoConfigURL
        /// until RestoreAutoConfigURL writes it back.
        /// </summary>
        public const string szPAC_URL_backup = "PAC_URL_backup";

        public const string szLast_Update_Check = "last_update_check";
        public const string szSnoozed_Update_Version = "snoozed_update_version";
        public const string szSnooze_Till = "snooze_till";

        /// <summary>
        /// Value name inside the per-user Internet Settings key, not inside the product key.
        /// </summary>
        public const string szAutoConfigURL = "AutoConfigURL";

        public const string GREMode = "GREMode";

        // --- --- --- --- --- --- ---

        // NetworkInfo: config from GP object: sets current wifi signal threshold, after exceeding it for a certain period of time notification channel is enabled.
        const string szNetworkInfoWifiThresholdPoor = "NetworkInfoWifiPoorDbm";
        const string szNetworkInfoWifiThresholdPoor_CMA = "NetworkInfoWifiPoorDbm_CMA";
        /// <summary>
        /// Cache pair for NetworkInfoThresholdWifiPoor: the raw registry text last seen and the
        /// number parsed from it, so the text is parsed only when it changes.
        /// </summary>
        double? _lastPoorWifiSignalThreshold;
        string _lastPoorWifiSignalThresholdStr = string.Empty;

        // NetworkInfo: config from GP object: sets min Dbm signal difference from previously sampled value used to calculate moving average.
        const string szNetworkInfoWifiHysteresisPoor = "NetworkInfoWifiPoorHyst";
        const string szNetworkInfoWifiHysteresisPoor_CMA = "NetworkInfoWifiPoorHyst_CMA";
        /// <summary>
        /// Cache pair for NetworkInfoHysteresisWifiPoor, used the same way as the threshold pair.
        /// </summary>
        double? _lastPoorWifiSignalHysteresis;
        string _lastPoorWifiSignalHysteresisStr = string.Empty;

        // NetworkInfo: config from GP object: sets the duration period for sampling Dbm signal
        const string szNetworkInfoWifiSampleSecs = "NetworkInfoWifiSampleSecs";
        const string szNetworkInfoWifiSampleSecs_CMA = "NetworkInfoWifiSampleSecs_CMA";
        // NetworkInfo: config from GP object: sets the minimum number of Dbm signal samples
        const string szNetworkInfoWifiMinSamples = "NetworkInfoWifiMinSamples";
        const string szNetworkInfoWifiMinSamples_CMA = "NetworkInfoWifiMinSamples_CMA";

        // reports in office mode
        const string szNetworkInfoOfficeMode = "NetworkInfoOfficeMode";
        const string szNetworkInfoOfficeMode_CMA = "NetworkInfoOfficeMode_CMA";
        // --- --- --- --- --- --- ---

        static public TraceSwitch m_TraceSwitchGPOSettings;

        /// <summary>
        /// Assigned once in the static constructor and never replaced.
        /// </summary>
        public static CytelioRegistry Instance { get; }

        /// <summary>
        /// Has a private setter and is assigned only by ReadUnifiedUiModeFromRegistry during
        /// construction, so a registry change after start-up is not reflected here.
        /// </summary>
        public CytelioRegistry.UnifiedUiMode UnifiedUiModeValue
        {
            get { return _unifiedUiMode; }
            private set { _unifiedUiMode = value; }
        }
        CytelioRegistry.UnifiedUiMode _unifiedUiMode;

        /// <summary>
        /// True for EppOnly or Unified. SdpOnly gives false, and SdpOnly is also the fallback when
        /// the registry value is missing or cannot be parsed.
        /// </summary>
        public bool UsingEppIPC()
        {
            return UnifiedUiModeValue == CytelioRegistry.UnifiedUiMode.EppOnly ||
                UnifiedUiModeValue == CytelioRegistry.UnifiedUiMode.Unified;
        }
        /// <summary>
        /// Filled once by readLegacySupportConfig from HKCU; stays empty when the value is missing.
        /// </summary>
        string _legacySupportMessage = string.Empty;

        /// <summary>
        /// Passed as the default to the numeric reader so that a missing value can be told apart
        /// from a stored one; a value actually stored as 999999 is therefore treated as missing
        /// too.
        /// </summary>
        const ulong valueDoesNotExistMagicNumber = 999999;
        /// <summary>
        /// Default for DisableUserFeedback, so feedback stays enabled when the value is absent.
        /// </summary>
        const ulong disableFeedbackDefaultValue = 0;

        const string szSupportType = "SupportType";
        const string szUserDefinedSupportMessage = "UserDefinedSupportMessage";
        public const string szLastUserSupportId = "LastUserSupportId";
        public const string szLastLocalSupportGeneratedTime = "LastLocalSupportgeneratedTime";
        const string szDetectOfficeModeUserDefined = "DetectOfficeConnectivityUserDefined";
        public const string szOfficeMode = "OfficeMode";

        public const string szUpgradeMode = "UpgradeMode";


        public const string szPageReloadTimeout = "PageReloadTimeout";

        public const string szCredentialsMigrated = "CredentialsMigrated";

        public const string szDiagManualBrowserSelection = "DiagManualBrowserSelection";

        public const string szIasExternalBrowser = "IasExternalBrowser";

        // Selects the URI scheme the external-browser flow places in RedirectUri.
        //   0 (default) -> nu:launchchallenge  (modern nativeUri flow)
        //   1          -> legacy flow kept for backwards-compat
        public const string szIasExternalBrowserMode = "IasExternalBrowserMode";

        // Per-user persistence of the user's IAS identifier.
        public const string szCytelioIas = "catoias";

        // Per-user cache of the user's token JSON. Mirrors szCytelioIas above.
        public const string szCytelioJson = "CytelioJson";

        public const string szBrowserExtendedLogs = "BrowserExtendedLogs";
        public const string szBrowserExtendedLogsBackup = "BrowserExtendedLogsBackup";
        public const string szSupportAssistActive = "SupportAssistActive";
        public const string szLastSupportZipFilePath = "LastSupportZipFilePath";
        public const string szWriteConfigFile = "WriteConfigFile";
        public const string szLaunchAuthPageOnStartup = "LaunchAuthPageOnStartup";

        public const ulong UaHybridEnabledDefault = 1;
        public const string UaHybridEnabled = "UaHybridEnabled";
        const string szAzureAdUseTenantAuthority = "AzureAdUseTenantAuthority";
        const string szAzureAdUseTenantAuthorityCMA = "AzureAdUseTenantAuthorityCMA";
        const string szSeamlessAuthEnableMS = "SeamlessAuthEnableMS";
        const string szSeamlessAuthEnableAU = "SeamlessAuthEnableAddUser";
        const string szSeamlessAuthAllowUI = "SeamlessAuthAllowUI";
        const string szSeamlessAuthAllowUICMA = "SeamlessAuthAllowUICMA";
        const string szSeamlessAuthHybridEnable = "SeamlessAuthHybridEnable";

        const string szAzureAdUseStaging = "AzureAdUseStagingAppId";

        const string szDisableUserFeedback = "DisableUserFeedback";
        public const string szFeedbackNotificationLastEventTime = "FeedbackNotificationLastEventTime";
        public const string szFeedbackNotificationLastEventType = "FeedbackNotificationLastEventType";
        public const string szFeedbackNotificationLastReportTime = "FeedbackNotificationLastReportTime";

        public const uint _1 = 1193288021;

        // HKLM: 1 enables the legacy system browser redirect mode
        public const string szExternalBrowserOpenWithProcessStart = "SystemBrowserRedirectLegacyMode";

        // event log
        const string szCollectEventLogEnabled = "CollectEventLogEnabled"; // 1 = on by default
        const string szForceCollectEventLogEnabled = "ForceCollectEventLogEnabled"; // users can force collect event log enabled


        /// <summary>
        /// Returned by PageReloadTimeoutSeconds when neither hive sets the value.
        /// </summary>
        const int pageReloadDefaultTimeoutSeconds = 0;

        const string szUnifiedUiMode = "UnifiedUiMode";
        const string szShowAtBypass = "ShowAtBypass";

        /// <summary>
        /// Reads HKLM only. Any non-zero value allows the check, and a missing value, a missing key
        /// or a read failure all give 0 and so false.
        /// </summary>
        public bool AllowUserCheckForUpgrade()
        {
            ulong registryValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szAllowUserCheckForUpgrade, 0);
            return (registryValue > 0);
        }

        const string szAllowUserCheckForUpgrade = "AllowUserCheckForUpgrade";

        const string szBrowserSubFrameErrorAbort   = "BrowserSubFrameErrorAbort";      // HKLM (highest priority; 9999 means "not set")
        const string szBrowserSubFrameErrorAbortCMA = "BrowserSubFrameErrorAbortCMA";   // HKLM fallback

        const string szDiagnosticsScreenEnabled = "DiagnosticsScreenEnabled"; // HKLM (highest priority; 9999 means "not set")
        const string szDiagnosticsScreenEnabledGP = "DiagnosticsScreenEnabledGP"; // HKLM fallback (Group Policy)

        const string szDiagnosticsCollectLogsEnabled = "DiagnosticsCollectLogsEnabled"; // HKLM (highest priority; 9999 means "not set")
        const string szDiagnosticsCollectLogsEnabledGP = "DiagnosticsCollectLogsEnabledGP"; // HKLM fallback (Group Policy)

        const string szBringToFrontOnReAuth = "BringToFrontOnReAuth";          // HKLM
        const string szBringToFrontOnReAuthCMA = "BringToFrontOnReAuthCMA";    // HKLM (takes priority)
        const string szShowBalloonConnection = "ShowBalloonConnection";
        const string szShowBalloonSignal = "ShowBalloonSignal";
        const string szShowBalloonNetwork = "ShowBalloonNetwork";


        /// <summary>
        /// The main HKLM value wins when present: exactly 1 enables and any other stored number
        /// disables. Only when it is absent does the GP value decide, and that defaults to 1, so
        /// with neither set the screen is on. Example: main 0 and GP 1 gives false; main missing
        /// and GP missing gives true.
        /// </summary>
        public bool DiagnosticsScreenEnabled
        {
            get
            {
                ulong hklmOverride = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDiagnosticsScreenEnabled, 9999);
                if (hklmOverride != 9999)
                    return hklmOverride == 1;
                // Fallback to GP setting
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDiagnosticsScreenEnabledGP, 1) == 1;
            }
        }

        /// <summary>
        /// Same precedence as DiagnosticsScreenEnabled, applied to the log-collection pair; with
        /// neither value set, log collection is enabled.
        /// </summary>
        public bool DiagnosticsCollectLogsEnabled
        {
            get
            {
                ulong hklmOverride = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDiagnosticsCollectLogsEnabled, 9999);
                if (hklmOverride != 9999)
                    return hklmOverride == 1;
                // Fallback to GP setting
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDiagnosticsCollectLogsEnabledGP, 1) == 1;
            }
        }

        /// <summary>
        /// Example: a main value of 2 returns false without reading the CMA value; a missing main
        /// value and a CMA value of 0 gives false; both missing gives true.
        /// </summary>
        public bool BrowserSubFrameErrorAbort()
        {
            // 1. HKLM main key wins ("1" = abort, "0" = ignore).
            ulong registryValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szBrowserSubFrameErrorAbort, 9999);
            if (registryValue != 9999)
                return (registryValue == 1);

            // 2. CMA fallback, abort by default.
            return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szBrowserSubFrameErrorAbortCMA, 1) == 1;
        }

        /// <summary>
        /// Snapshot refreshed only by Update; the getter does not touch the registry.
        /// </summary>
        bool mGPOConnectOnBoot = false;
        public bool GPOConnectOnBoot
        {
            get { return (mGPOConnectOnBoot); }
        }
        /// <summary>
        /// Kept in memory only. SetAutoConfigURL sets it to true after a non-empty URL and
        /// RestoreAutoConfigURL sets it to false; it is never persisted.
        /// </summary>
        public bool PacFileUrlSet { get; private set; }

        bool mGUIStartMinimized = false;
        public bool GUIStartMinimized
        {
            get { return mGUIStartMinimized; }
            // Writes HKCU first and then updates the field. The write helper swallows failures, so
            // the field changes even when the registry write did not.
            set
            {
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szGUIStartMinimized, (UInt64)(value == true ? 1 : 0));
                mGUIStartMinimized = value;
            }
        }

        /// <summary>
        /// Snapshot refreshed only by Update, like mGPOConnectOnBoot.
        /// </summary>
        bool mGPOStartMinimized = false;
        public bool GPOStartMinimized
        {
            get { return mGPOStartMinimized; }
        }
        /// <summary>
        /// Set by Update: true when the Authentication value in HKLM or HKCU equals szSSO_Only
        /// exactly.
        /// </summary>
        public bool OnlySSOMode { get; private set; }

        /// <summary>
        /// Runs once from the static constructor. FeedbackEnabledMS, the legacy support fields and
        /// UnifiedUiModeValue are filled here and never re-read, while the values set by Update can
        /// be refreshed by calling Update again.
        /// </summary>
        private CytelioRegistry()
        {
            Update();

            FeedbackEnabledMS = FeedbackEnabledMSRegistry;

            readLegacySupportConfig();

            ReadUnifiedUiModeFromRegistry();
        }

        /// <summary>
        /// Refreshes the cached start-up flags. Each GPO flag is true if either hive holds a
        /// non-zero number; for an unsigned value the tests &gt; 0 and != 0 mean the same thing.
        /// </summary>
        public void Update()
        {
            mGPOConnectOnBoot = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szGPOConnectOnBoot, 0) > 0 ||
                ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szGPOConnectOnBoot, 0) != 0;

            mGPOStartMinimized = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szGPOStartMinimized, 0) > 0 ||
                ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szGPOStartMinimized, 0) != 0;

            // Goes through the GUIStartMinimized setter, so each Update also writes the HKCU value
            // back as 0 or 1. A stored 5, for example, becomes 1, and a missing value is created
            // as 0.
            GUIStartMinimized = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szGUIStartMinimized, 0) != 0;

            // Reads the string form, so a missing value gives an empty string and never matches.
            // The comparison is ordinal, so the text in a different case does not turn on SSO-only
            // mode.
            OnlySSOMode = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szAutentication, "", DraroTixVPNSubKeyName).Equals(szSSO_Only) ||
                ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szAutentication, "", DraroTixVPNSubKeyName).Equals(szSSO_Only);
        }

        private void ReadUnifiedUiModeFromRegistry()
        {
            // The value is read as text, so a string holding a member name such as Unified parses,
            // and so does a DWORD 2, which reads as "2". This Enum.TryParse overload is
            // case-sensitive. A missing value returns the SdpOnly name as the default and so
            // parses to SdpOnly.
            if (Enum.TryParse<UnifiedUiMode>(
                ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szUnifiedUiMode, UnifiedUiMode.SdpOnly.ToString(), DraroTixVPNSubKeyName),
                out var parsedValue))
            {
                UnifiedUiModeValue = parsedValue;
            }
            else
            {
                // Reached for text that is neither a member name nor a number.
                UnifiedUiModeValue = UnifiedUiMode.SdpOnly;
            }
        }

        /// <summary>
        /// Opens the base key in the 64-bit view and the subkey read-only. A missing subkey or
        /// value gives defaultVal. A stored number comes back as its decimal text, because GetValue
        /// returns the boxed value and ToString formats it. Any exception is logged and also yields
        /// defaultVal, so callers never see a registry failure.
        /// </summary>
        public string ReadDraroTixVPNRegistry(RegistryHive rh, string ValueName, string defaultVal, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.OpenSubKey(subkey, false))
                {
                    if (key != null)
                    {
                        return (key.GetValue(ValueName, defaultVal).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, string.Format("{0}:{1}:{2}", MethodBase.GetCurrentMethod().Name, ex.GetType(), ex.Message));
            }

            return (defaultVal);
        }

        /// <summary>
        /// Reads a value of any kind and converts its text with Convert.ToUInt32, so a REG_SZ "15"
        /// and a DWORD 15 both give 15. Text that is not a non-negative whole number within UInt32
        /// range throws inside the try; the exception is logged and defaultVal is returned. A DWORD
        /// with its top bit set reads back as a negative int, so it takes this path as well.
        /// </summary>
        public UInt64 ReadDraroTixVPNRegistry(RegistryHive rh, string ValueName, UInt64 defaultVal, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.OpenSubKey(subkey, false))
                {
                    if (key != null)
                    {
                        return Convert.ToUInt32(key.GetValue(ValueName, defaultVal).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, string.Format("{0}({1},{2}):{3}:{4}", MethodBase.GetCurrentMethod().Name, ValueName, defaultVal, ex.GetType(), ex.Message));
            }

            return (defaultVal);
        }

        /// <summary>
        /// Unlike the other readers, this one always uses the main subkey. A missing value makes
        /// GetValue return the boxed 0 default, and a value of a non-binary kind is not a byte
        /// array, so both give null. Only a missing subkey or an exception gives an empty array, so
        /// callers must handle null as well as empty.
        /// </summary>
        public byte[] ReadDraroTixVPNRegistry(RegistryHive rh, string ValueName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.OpenSubKey(DraroTixVPNSubKeyName, false))
                {
                    if (key != null)
                    {
                        return (key.GetValue(ValueName, 0) as byte[]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, string.Format("{0}({1}):{2}:{3}", MethodBase.GetCurrentMethod().Name, ValueName, ex.GetType(), ex.Message));
            }

            return (new byte[0]);
        }

        /// <summary>
        /// CreateSubKey opens the subkey for writing and creates it, with any missing parents, when
        /// absent, so a first write needs no setup. The value is always stored as REG_SZ, replacing
        /// any value of another kind with the same name. Failures are only logged, and callers get
        /// no signal.
        /// </summary>
        public void WriteDraroTixVPNRegistry(RegistryHive rh, string ValueName, string new_val, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    key.SetValue(ValueName, new_val, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Same creation and logging rules as the string writer, but the value is stored as a
        /// DWORD, the form the 0/1 flag properties read back through the numeric reader.
        /// </summary>
        public void WriteDraroTixVPNRegistry(RegistryHive rh, string ValueName, UInt64 new_val, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    key.SetValue(ValueName, new_val, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Stored as REG_BINARY, the only kind the byte reader returns as an array. The byte reader
        /// looks only at the main subkey, whatever subkey was written here.
        /// </summary>
        public void WriteDraroTixVPNRegistry(RegistryHive rh, string ValueName, byte[] new_val, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    key.SetValue(ValueName, new_val, RegistryValueKind.Binary);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }
        }

        /// <summary>
        /// DeleteValue throws for a missing name, so presence is checked first. This match is exact
        /// and case-sensitive, while ExistsDraroTixVPNRegistryValue ignores case.
        /// </summary>
        public void DeleteDraroTixVPNRegistryValue(RegistryHive rh, string name, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                // Opened writable. A missing subkey means there is nothing to delete, and the
                // method returns without logging.
                using (var key = localKey.OpenSubKey(subkey, true))
                {
                    if (key != null)
                    {
                        var keyToDelVal = key.GetValueNames().Where(c => c == name).FirstOrDefault();
                        if (keyToDelVal != null)
                        {
                            key.DeleteValue(name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the subkey opens and holds a value whose name matches ignoring
        /// case. A missing subkey or any exception gives false, so false does not separate absence
        /// from a read failure.
        /// </summary>
        public bool ExistsDraroTixVPNRegistryValue(RegistryHive rh, string name, string subkey = DraroTixVPNSubKeyName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(rh, RegistryView.Registry64);
                using (var key = localKey.OpenSubKey(subkey, false))
                {
                    if (key != null)
                    {
                        if (key.GetValueNames().Contains<string>(name, StringComparer.InvariantCultureIgnoreCase))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }

            return false;
        }


        /// <summary>
        /// Reads the value as text for Convert.ToBoolean, so the stored text must be True or False,
        /// in any case; a missing value reads as False.
        /// </summary>
        public bool LegacySplitTunnelEnabled
        {
            get
            {
                return Convert.ToBoolean(ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szSplit_Tunnel_Enabled, "False", DraroTixVPNSubKeyName));
            }
        }

        /// <summary>
        /// Removes the legacy split-tunnel configuration and its enabled flag from HKCU; each
        /// delete is skipped without logging if the value is already gone.
        /// </summary>
        public void DeleteLegacySplitTunnelInfo()
        {
            DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szST_Conf_legacy, DraroTixVPNSubKeyName);
            DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szSplit_Tunnel_Enabled, DraroTixVPNSubKeyName);
        }

        /// <summary>
        /// HKCU only; exactly 1 selects staging, and anything else, including a missing value, does
        /// not.
        /// </summary>
        public bool AzureAdUseStaging
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szAzureAdUseStaging, 0) == 1;
            }
        }

        /// <summary>
        /// The main HKLM value wins whenever present, and any non-zero number means true. Only when
        /// it is absent does the CMA value decide, and a missing CMA value means false. Example:
        /// main 0 and CMA 1 gives false.
        /// </summary>
        public bool AzureAdUseTenantAuthority
        {
            get
            {
                ulong registryValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szAzureAdUseTenantAuthority, 9999);
                if (registryValue != 9999)
                {
                    return registryValue != 0;
                }

                // Fallback to CMA-deployed value
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szAzureAdUseTenantAuthorityCMA, 0) != 0;
            }
        }

        /// <summary>
        /// HKLM wins only with a non-zero value; zero or absence falls through to HKCU, so HKLM
        /// cannot force 0 over a user setting. Example: HKLM 0 and HKCU 30 gives 30; HKLM 10 and
        /// HKCU 30 gives 10; neither set gives 0.
        /// </summary>
        public UInt64 SSO_CloseTimeout
        {
            get
            {
                UInt64 timeout = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSSO_CloseTimeout, 0);

                if (timeout == 0)
                {
                    timeout = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szSSO_CloseTimeout, 0);
                }

                return timeout;
            }
        }

        /// <summary>
        /// Same HKLM-then-HKCU rule as SSO_CloseTimeout, including the fall-through when HKLM holds
        /// 0.
        /// </summary>
        public UInt64 SSO_MessageExpiredTimeout
        {
            get
            {
                UInt64 timeout = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSSO_MessageExpiredTimeout, 0);

                if (timeout == 0)
                {
                    timeout = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szSSO_MessageExpiredTimeout, 0);
                }

                return timeout;
            }
        }

        /// <summary>
        /// Null means no SupportType value was found at construction; otherwise it holds the stored
        /// number. Only readLegacySupportConfig and deleteLegacySupportConfig change it.
        /// </summary>
        ulong? _legacySupportType;
        private void readLegacySupportConfig()
        {
            // 9999 is the not-set marker, so a stored 9999 also counts as absent.
            UInt64 val = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szSupportType, 9999);
            if (val != 9999)
            {
                // support message is defined!
                _legacySupportType = val;
            }
            else
            {
                _legacySupportType = null;
            }

            // Read whatever SupportType holds, so the message can be non-empty even when the type
            // is null.
            _legacySupportMessage = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szUserDefinedSupportMessage, string.Empty);
        }

        /// <summary>
        /// Does nothing unless a SupportType was found, even if a message value exists on its own.
        /// It deletes both HKCU values and clears the type, but _legacySupportMessage keeps the
        /// text read at construction, so LegacySupportMessage still returns that text afterwards.
        /// </summary>
        public void deleteLegacySupportConfig()
        {
            if (_legacySupportType != null)
            {
                // support message is defined, so remove it!
                DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szSupportType);
                DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szUserDefinedSupportMessage);
                _legacySupportType = null;
            }
        }

        public UInt64? LegacySupportType
        {
            get
            {
                return _legacySupportType;
            }
        }


        public string LegacySupportMessage
        {
            get
            {
                return _legacySupportMessage;
            }
        }

        // pair with the user feeedback response support id
        public string LastUserSupportId
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastUserSupportId, string.Empty);
            }
            // Null deletes the value, while an empty string is written as an empty REG_SZ;
            // FeedbackNotificationLastEventType and CytelioIas instead delete on empty as well.
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szLastUserSupportId);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastUserSupportId, value);
            }
        }

        /// <summary>
        /// HKCU; only exactly 1 reads as true, and the setter stores 1 or 0 as a DWORD.
        /// </summary>
        public bool ShowAtBypass
        {
            get
            {
                return (1 == ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szShowAtBypass, 0));
            }
            set
            {
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szShowAtBypass, value == true ? (UInt64)1 : 0);
            }
        }


        // we need to save the last local support data -
        // because when trying to get the last user support id (by email)
        // the local support data changes and the journey id is different.
        public string LastLocalSupportGeneratedTime
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastLocalSupportGeneratedTime, string.Empty);
            }
            // Null deletes the value; any other string, empty included, is stored. The getter
            // returns empty both for a missing value and for a stored empty string.
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szLastLocalSupportGeneratedTime);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastLocalSupportGeneratedTime, value);
            }
        }
        public string LastSupportZipFilePath
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastSupportZipFilePath, string.Empty);
            }
            // Same null-deletes rule as the other HKCU string properties; an empty path is stored
            // rather than removed.
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szLastSupportZipFilePath);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szLastSupportZipFilePath, value);
            }
        }

        /// <summary>
        /// Plain HKCU string, like PrevVersion: reading a missing value gives an empty string, and
        /// writing null removes the value.
        /// </summary>
        public string Version
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szVersion, string.Empty);
            }
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szVersion);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szVersion, value);
            }
        }


        /// <summary>
        /// Filled once in the constructor from FeedbackEnabledMSRegistry and not set anywhere else
        /// in this class, so a later policy change is not seen while Instance lives.
        /// </summary>
        public bool FeedbackEnabledMS { get; private set; }

        /// <summary>
        /// Reads DisableUserFeedback from the HKLM UserFeedback subkey. Only exactly 1 disables, so
        /// a missing value or a 2 leaves feedback enabled.
        /// </summary>
        private bool FeedbackEnabledMSRegistry
        {
            get
            {
                return !(ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDisableUserFeedback, disableFeedbackDefaultValue, UserFeedbackRegistrySubkey) == 1);
            }
        }

        /// <summary>
        /// The three FeedbackNotification properties live in the HKCU UserFeedback subkey, which
        /// the writer creates on first use.
        /// </summary>
        public string FeedbackNotificationLastEventTime
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastEventTime, string.Empty, UserFeedbackRegistrySubkey);
            }
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szFeedbackNotificationLastEventTime, UserFeedbackRegistrySubkey);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastEventTime, value, UserFeedbackRegistrySubkey);
            }
        }

        public string FeedbackNotificationLastEventType
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastEventType, string.Empty, UserFeedbackRegistrySubkey);
            }
            // Deletes on null or empty, unlike the two time properties beside it, which store an
            // empty string.
            set
            {
                if (string.IsNullOrEmpty(value))
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szFeedbackNotificationLastEventType, UserFeedbackRegistrySubkey);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastEventType, value, UserFeedbackRegistrySubkey);
            }
        }

        public string FeedbackNotificationLastReportTime
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastReportTime, string.Empty, UserFeedbackRegistrySubkey);
            }
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szFeedbackNotificationLastReportTime, UserFeedbackRegistrySubkey);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szFeedbackNotificationLastReportTime, value, UserFeedbackRegistrySubkey);
            }
        }

        public string PrevVersion
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szPrevVersion, string.Empty);
            }
            set
            {
                if (value == null)
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szPrevVersion);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szPrevVersion, value);
            }
        }

        /// <summary>
        /// HKLM; only exactly 1 sets the flag.
        /// </summary>
        public bool OfficeModeUserDefinedFlag
        {
            get
            {
                return (1 == ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDetectOfficeModeUserDefined, 0));
            }
        }

        /// <summary>
        /// HKCU with a default of 1, so OfficeMode is true until a value other than 1 is stored;
        /// the setter writes 1 or 0.
        /// </summary>
        public bool OfficeMode
        {
            get
            {
                return (1 == ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szOfficeMode, 1));
            }
            set
            {
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szOfficeMode, value == true ? (UInt64)1 : 0);
            }
        }

        /// <summary>
        /// HKLM; exactly 1 means active, and a missing value means not active.
        /// </summary>
        public bool SupportAssistActive
        {
            get
            {
                return 1 == ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSupportAssistActive, 0);
            }
        }

        /// <summary>
        /// Three states: null when the HKLM value does not exist, otherwise true only for exactly
        /// 1. Existence is checked first, ignoring case, so an absent value is not confused with a
        /// stored 0. A value that exists but does not parse as a number reads as 0 and gives false.
        /// </summary>
        public bool? LaunchAuthPageOnStartup
        {
            get
            {
                return ExistsDraroTixVPNRegistryValue(RegistryHive.LocalMachine, szLaunchAuthPageOnStartup)
                    ? (bool?)(1 == ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szLaunchAuthPageOnStartup, 0))
                    : null;
            }
        }

        /// <summary>
        /// HKLM string; empty when missing or unreadable.
        /// </summary>
        public string ConfigFile
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szWriteConfigFile, string.Empty);
            }
        }

        /// <summary>
        /// HKCU is read first and wins whenever it holds a value; HKLM is consulted only when HKCU
        /// has none. uint.MaxValue is the not-set marker, so a stored 4294967295 behaves as unset.
        /// </summary>
        public int PageReloadTimeoutSeconds
        {
            get
            {
                // currently undocumented registry key.
                // Description:
                // PageReloadTimeout - UINT (timeout in seconds from authentication success to a forced reload of the PrinoRix UI.

                // site administrators can push 'PageReloadTimeout' to a GPO,
                // users can set it from their own registry.

                UInt64 uiTimeoutS = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szPageReloadTimeout, uint.MaxValue);
                if (uiTimeoutS == uint.MaxValue)
                {
                    uiTimeoutS = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szPageReloadTimeout, uint.MaxValue);
                }

                // Neither hive set gives pageReloadDefaultTimeoutSeconds, which is 0. Example:
                // HKCU missing and HKLM 120 gives 120, while HKCU 0 and HKLM 120 gives 0 because
                // the HKCU value is present.
                return ((uiTimeoutS != uint.MaxValue) ? (Int32)uiTimeoutS : pageReloadDefaultTimeoutSeconds);
            }
        }

        /// <summary>
        /// The HKLM number is returned unchanged; 0 when missing or unreadable.
        /// </summary>
        public UInt64 DiagManualBrowserSelection
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDiagManualBrowserSelection, (UInt64)0);
            }
        }

        /// <summary>
        /// Reads the value as text and treats empty, "no", "false" and "0" as off, compared exactly
        /// and case-sensitively. Anything else, including "False", "NO" or a DWORD 2, turns the
        /// external browser on.
        /// </summary>
        public bool IasUseExternalBrowser
        {
            get
            {
                string registryValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szIasExternalBrowser, string.Empty);
                if ((string.IsNullOrEmpty(registryValue)) || (registryValue == "no") || (registryValue == "false") || (registryValue == "0"))
                    return false;
                return true;
            }
        }

        // HKLM first, then HKLM Group Policy.
        public bool UseWebView2EmbeddedAuthBrowser
        {
            get
            {
                // Both values are read on every access and the decision is passed to
                // WebView2EmbeddedAuthBrowserPolicy.IsEnabled. The main value defaults to that
                // policy's ValueNotDefined, and a missing GP value defaults to 0.
                var localValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szUseWebView2EmbeddedAuthBrowser, WebView2EmbeddedAuthBrowserPolicy.ValueNotDefined);
                var gpValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szUseWebView2EmbeddedAuthBrowserGP, 0);
                return WebView2EmbeddedAuthBrowserPolicy.IsEnabled(localValue, gpValue);
            }
        }

        // HKLM first, then "DeviceCodeQrEnabledGP"
        public bool DeviceCodeQrEnabled
        {
            // Both values are always read, but the policy value only matters when the main value
            // is absent. Example: main missing and GP 1 gives true; main 0 and GP 1 gives false;
            // main 2 gives false; neither set gives false.
            get
            {
                const ulong notSet = 9999ul;
                var hklmLocal = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDeviceCodeQrEnabled, notSet);
                var hklmPolicy = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szDeviceCodeQrEnabledGP, 0);
                if (hklmLocal != notSet)
                    return hklmLocal == 1;
                return hklmPolicy == 1;
            }
        }


        // HKLM read-only: selects which URI scheme the external-browser flow uses in RedirectUri.
        // false (default) -> nu:launchchallenge  (modern nativeUri flow)
        // true           -> legacy flow kept for backwards-compat
        public bool IasExternalBrowserModeUsesCustomScheme
        {
            get
            {
                // Only exactly 1 in HKLM selects the custom scheme; a missing value or any other
                // number keeps the default.
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szIasExternalBrowserMode, 0) == 1;
            }
        }


        /// <summary>
        /// HKCU; exactly 1 turns on extended browser logging.
        /// </summary>
        public bool BrowserExtendedLogs
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szBrowserExtendedLogs, 0) == 1;
            }
        }

        /// <summary>
        /// HKLM with a default of 1, so collection is on unless a value other than 1 is stored.
        /// </summary>
        public bool CollectEventLogsEnabled
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szCollectEventLogEnabled, 1) == 1;
            }
        }

        /// <summary>
        /// Per-user switch in HKCU. The setter stores true as 1 and false as 0 through
        /// Convert.ToUInt64, matching the == 1 test in the getter.
        /// </summary>
        public bool ForceCollectEventLogsEnabled
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szForceCollectEventLogEnabled, 0) == 1;
            }
            set
            {
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szForceCollectEventLogEnabled, Convert.ToUInt64(value));
            }
        }


        /// <summary>
        /// The default of 1 makes IPv4 forcing on when the value is missing; only a stored 0 turns
        /// it off.
        /// </summary>
        public bool CefIasForceIpv4
        {
            get { return (ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szCefIasIpv4, 1) != 0); }
        }

        /// <summary>
        /// Off unless HKLM holds exactly 1.
        /// </summary>
        public bool CefIasForceTls12
        {
            get { return (ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szCefIasTls12, 0) == 1); }
        }

        /// <summary>
        /// The main HKLM value wins when present, with exactly 1 meaning true. When it is absent,
        /// the CMA value decides; that defaults to 0, so with neither set the result is false.
        /// </summary>
        public bool CefEnablePostMethod
        {
            get
            {
                ulong registryValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szCefEnablePostMethod, 9999);
                if (registryValue != 9999)
                {
                    return (registryValue == 1);
                }

                // Fallback to CMA-deployed value
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szCefEnablePostMethodCMA, 0) == 1;
            }
        }


        public string CytelioIas
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szCytelioIas, string.Empty);
            }
            // Null or empty deletes the HKCU value, so the getter then returns empty; any other
            // string is stored as REG_SZ.
            set
            {
                if (string.IsNullOrEmpty(value))
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szCytelioIas);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szCytelioIas, value);
            }
        }

        public string CytelioJson
        {
            get
            {
                return ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szCytelioJson, string.Empty);
            }
            set
            {
                // Same rule as CytelioIas: clearing with empty or null removes the cached JSON.
                if (string.IsNullOrEmpty(value))
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szCytelioJson);
                else
                    WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szCytelioJson, value);
            }
        }

        /// <summary>
        /// Default 1, so this is enabled unless HKLM stores 0; any non-zero number counts as on.
        /// </summary>
        public bool SeamlessAuthEnableMs
        {
            get
            {
                return (0 != ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSeamlessAuthEnableMS, 1));
            }
        }

        /// <summary>
        /// Gated by SeamlessAuthEnableMs: when that is off, this returns false without reading its
        /// own value; otherwise it defaults to on, like its parent.
        /// </summary>
        public bool SeamlessAuthEnableAddUser
        {
            get
            {
                if (!SeamlessAuthEnableMs)
                {
                    return false;
                }

                return (0 != ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSeamlessAuthEnableAU, 1));
            }
        }

        /// <summary>
        /// Same gate and default as SeamlessAuthEnableAddUser, applied to the hybrid value.
        /// </summary>
        public bool SeamlessAuthHybridEnable
        {
            get
            {
                if (!SeamlessAuthEnableMs)
                {
                    return false;
                }

                return (0 != ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSeamlessAuthHybridEnable, 1));
            }
        }

        /// <summary>
        /// Reads a literal value name rather than one of the constants; off unless HKLM holds a
        /// non-zero number.
        /// </summary>
        public bool SeamlessAuthUseMsal
        {
            get { return (0 != ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, "SeamlessAuthUseMsal", 0)); }
        }

        /// <summary>
        /// Off by default; any non-zero HKLM value allows the UI.
        /// </summary>
        public bool SeamlessAuthAllowUI
        {
            get
            {
                ulong allowUi = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSeamlessAuthAllowUI, 0);
                return (allowUi != 0);
            }
        }

        /// <summary>
        /// Example: CMA 0 gives false even when SeamlessAuthAllowUI is on; a missing CMA value
        /// defers to SeamlessAuthAllowUI, whose own default is off.
        /// </summary>
        public bool SeamlessAuthAllowUIForReauth
        {
            get
            {
                // CMA key takes priority over UIV2 key
                ulong cma = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szSeamlessAuthAllowUICMA, 9999);
                if (cma != 9999)
                {
                    return (cma == 1);
                }

                // Fallback to UIV2 value
                return SeamlessAuthAllowUI;
            }
        }

        /// <summary>
        /// Unlike SeamlessAuthAllowUIForReauth, any non-zero CMA value counts as true here, not
        /// only 1. With both values absent the result is false.
        /// </summary>
        public bool BringToFrontOnReAuth
        {
            get
            {
                // CMA key takes priority over UIV2 key
                ulong cma = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szBringToFrontOnReAuthCMA, 9999);
                if (cma != 9999)
                {
                    return (cma != 0);
                }

                // Fallback to UIV2 value
                return ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szBringToFrontOnReAuth, 0) != 0;
            }
        }
        /// <summary>
        /// The three balloon flags read HKLM and show only for exactly 1, so they are off when the
        /// value is missing.
        /// </summary>
        public bool ShowBalloonConnection
        {
            get
            {
                ulong show = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szShowBalloonConnection, 0);
                return (show == 1);
            }
        }
        public bool ShowBalloonSignal
        {
            get
            {
                ulong show = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szShowBalloonSignal, 0);
                return (show == 1);
            }
        }
        public bool ShowBalloonNetwork
        {
            get
            {
                ulong show = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szShowBalloonNetwork, 0);
                return (show == 1);
            }
        }


        /// <summary>
        /// Reads the main HKLM value as text and falls back to the CMA value only when the main one
        /// is missing or empty. When both are empty the cache is reset and null is returned, so a
        /// value added later is parsed fresh.
        /// </summary>
        public double? NetworkInfoThresholdWifiPoor
        {
            get
            {
                string str = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiThresholdPoor, "");
                if (string.IsNullOrEmpty(str))
                {
                    str = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiThresholdPoor_CMA, "");
                    if (string.IsNullOrEmpty(str))
                    {
                        _lastPoorWifiSignalThresholdStr = string.Empty;
                        _lastPoorWifiSignalThreshold = null;
                        return (null);
                    }
                }

                // cache the last value from the registry
                if (str == _lastPoorWifiSignalThresholdStr)
                    return _lastPoorWifiSignalThreshold;

                // Unchanged text returns the cached result without parsing, including a cached
                // null from a failed parse, so a bad value is logged once rather than on every
                // read. The new text is stored before parsing for that reason.
                _lastPoorWifiSignalThresholdStr = str;

                double threshold;
                // Invariant culture with NumberStyles.Float accepts a sign, a dot as decimal point
                // and an exponent, so "-72.5" gives -72.5, while "-72,5" or text with thousands
                // separators fails.
                if (!double.TryParse(str, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out threshold))
                {
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": error parsing string as double value: " + str);
                    _lastPoorWifiSignalThreshold = null;
                }
                else
                {
                    _lastPoorWifiSignalThreshold = threshold;
                }

                return _lastPoorWifiSignalThreshold;
            }
        }

        /// <summary>
        /// Same main-then-CMA lookup, text cache and invariant parsing as
        /// NetworkInfoThresholdWifiPoor, with its own cache fields.
        /// </summary>
        public double? NetworkInfoHysteresisWifiPoor
        {
            get
            {
                string str = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiHysteresisPoor, "");
                if (string.IsNullOrEmpty(str))
                {
                    str = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiHysteresisPoor_CMA, "");
                    if (string.IsNullOrEmpty(str))
                    {
                        _lastPoorWifiSignalHysteresisStr = string.Empty;
                        _lastPoorWifiSignalHysteresis = null;
                        return (null);
                    }
                }

                // cache the last value from the registry
                if (str == _lastPoorWifiSignalHysteresisStr)
                    return _lastPoorWifiSignalHysteresis;

                _lastPoorWifiSignalHysteresisStr = str;

                double hysteresis;
                if (!double.TryParse(str, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hysteresis))
                {
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": error parsing string as double value: " + str);
                    _lastPoorWifiSignalHysteresis = null;
                }
                else
                {
                    _lastPoorWifiSignalHysteresis = hysteresis;
                }

                return _lastPoorWifiSignalHysteresis;
            }
        }

        /// <summary>
        /// Reads the main HKLM value first, then the CMA value; null only when both are absent or
        /// unreadable. Example: main missing and CMA 30 gives 30; a stored 999999 counts as absent.
        /// </summary>
        public UInt64? NetworkInfoWifiSampleSecs
        {
            get
            {
                UInt64? ret = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiSampleSecs, valueDoesNotExistMagicNumber);
                if (ret == valueDoesNotExistMagicNumber)
                {
                    ret = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiSampleSecs_CMA, valueDoesNotExistMagicNumber);
                    if (ret == valueDoesNotExistMagicNumber)
                        return null;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same lookup and not-set marker rules as NetworkInfoWifiSampleSecs.
        /// </summary>
        public UInt64? NetworkInfoWifiMinSamples
        {
            get
            {
                UInt64? ret = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiMinSamples, valueDoesNotExistMagicNumber);
                if (ret == valueDoesNotExistMagicNumber)
                {
                    ret = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoWifiMinSamples_CMA, valueDoesNotExistMagicNumber);
                    if (ret == valueDoesNotExistMagicNumber)
                        return null;
                }
                return ret;
            }
        }


        /// <summary>
        /// The main HKLM value wins unless missing. The CMA fallback defaults to 1, so with neither
        /// set the result is true. Example: main 0 gives false whatever the CMA value is.
        /// </summary>
        public bool NetworkInfoShowInOfficeMode
        {
            get
            {
                UInt64 officeModeValue = CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoOfficeMode, valueDoesNotExistMagicNumber);
                if (officeModeValue == valueDoesNotExistMagicNumber)
                    officeModeValue = ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szNetworkInfoOfficeMode_CMA, 1);
                return (officeModeValue == 1);
            }
        }


        /// <summary>
        /// HKLM; only exactly 1 turns on the legacy mode.
        /// </summary>
        public bool ExternalBrowserOpenWithProcessStart
        {
            get
            {
                return (1 == ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, szExternalBrowserOpenWithProcessStart, 0));
            }
        }

        // helper functions that are not specifically for Cytelio registry
        public void WriteInternetSettingsRegistry(string ValueName, string new_val)
        {
            try
            {
                // Writes to the per-user Internet Settings key, not the product subkey. An empty
                // new_val deletes the value instead of storing it.
                var localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                using (var key = localKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (new_val.Length == 0) // delete it
                    {
                        // DeleteValue throws when the value does not exist; the exception is
                        // caught below, and the change notification is then skipped because it
                        // sits in the same try.
                        key.DeleteValue(ValueName);
                    }
                    else
                    {
                        key.SetValue(ValueName, new_val, RegistryValueKind.String);
                    }
                }
                // Sent only after the write or delete succeeded; its result decides whether an
                // info line or an error line is logged.
                if (Utils.notifyInternetSettingsChanged())
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": sent notification about internet settings change (success)");
                else
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": failed to send notification about internet settings change");
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
            }
        }

        public string ReadInternetSettingsRegistry(string ValueName)
        {
            try
            {
                var localKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                // Opened with CreateSubKey, so a read also creates the Internet Settings key when
                // absent. A missing value gives an empty string, as does any failure.
                using (var key = localKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    return (key.GetValue(ValueName, "").ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.GetType().ToString() + ":" + ex.Message);
                return ("");
            }
        }


        /// <summary>
        /// Replaces the user's AutoConfigURL with pacFileUrl, saving the previous URL once so that
        /// RestoreAutoConfigURL can write it back.
        /// </summary>
        public void SetAutoConfigURL(string pacFileUrl)
        {
            // Null or empty returns early without touching the registry or PacFileUrlSet.
            if (string.IsNullOrEmpty(pacFileUrl))
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":pac file url is empty");
                return;
            }

            // A backup is taken only when none exists, so repeated calls keep the URL from before
            // the first call. Example: original A, then set B stores backup A; then set C leaves
            // backup A; restore writes A.
            if (!ExistsDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szPAC_URL_backup, DraroTixVPNSubKeyName))
            {
                // store the value only when its not already stored.
                string autoConfig_url = ReadInternetSettingsRegistry(szAutoConfigURL);
                // When the user had no AutoConfigURL, the backup holds an empty string, and a
                // later restore writes empty, which deletes the value.
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, szPAC_URL_backup, autoConfig_url, DraroTixVPNSubKeyName);
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":new '" + pacFileUrl + "', backup '" + autoConfig_url + "'");
            }
            else
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":new '" + pacFileUrl + "'");
            }

            // Comes after the backup step so the old URL is read before it is overwritten. The
            // flag below is set even if this write fails, because the writer only logs errors.
            WriteInternetSettingsRegistry(szAutoConfigURL, pacFileUrl);

            // set the flag, so PAC update will occur and will cause the agent to reset the proxy. 
            PacFileUrlSet = true;
        }

        /// <summary>
        /// Writes the saved URL back and removes the backup. With no backup nothing is written, but
        /// PacFileUrlSet is still reset to false.
        /// </summary>
        public void RestoreAutoConfigURL()
        {
            if (ExistsDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szPAC_URL_backup, DraroTixVPNSubKeyName))
            {
                string backed_up_url = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, szPAC_URL_backup, "", DraroTixVPNSubKeyName);
                // The backup is removed before the write, so the next SetAutoConfigURL takes a
                // fresh backup of whatever AutoConfigURL holds then.
                DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, szPAC_URL_backup, DraroTixVPNSubKeyName); // we dont need it any more.
                WriteInternetSettingsRegistry(szAutoConfigURL, backed_up_url);
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":'" + backed_up_url + "'");
            }
            // reset the flag. 
            PacFileUrlSet = false;
        }

        /// <summary>
        /// Copies a numeric HKCU value under a backup name. A value that does not parse as a number
        /// is copied as 0, since the reader falls back to its default.
        /// </summary>
        public void BackupRegistryKey(string keyName, string backupKeyName)
        {
            if (ExistsDraroTixVPNRegistryValue(RegistryHive.CurrentUser, keyName, DraroTixVPNSubKeyName))
            {
                // backup the value only when it stored
                UInt64 valueToBackUp = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, keyName, 0, DraroTixVPNSubKeyName);
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, backupKeyName, valueToBackUp, DraroTixVPNSubKeyName);
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, string.Format("{0}:backing up: '{1}', value: '{2}'", MethodBase.GetCurrentMethod().Name, keyName, valueToBackUp));
            }
            else
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":nothing to back up. key: '" + keyName + "' could not be found.");

                // With no source value, an old backup is removed so that RestoreRegistryKey later
                // deletes the key instead of bringing back an older value. Example: key absent,
                // backup removed; a restore with deleteOrigin then leaves the key absent, as it
                // was at backup time.
                if (ExistsDraroTixVPNRegistryValue(RegistryHive.CurrentUser, backupKeyName, DraroTixVPNSubKeyName))
                {
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":delete backup key'" + backupKeyName + "'");
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, backupKeyName, DraroTixVPNSubKeyName);
                }
            }
        }

        /// <summary>
        /// Reverses BackupRegistryKey: the backup value is written back as a DWORD and, by default,
        /// deleted. Passing deleteBackup as false keeps the backup for another restore.
        /// </summary>
        public void RestoreRegistryKey(string keyName, string backupKeyName, bool deleteBackup = true, bool deleteOrigin = true)
        {
            if (ExistsDraroTixVPNRegistryValue(RegistryHive.CurrentUser, backupKeyName, DraroTixVPNSubKeyName))
            {
                UInt64 val = ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, backupKeyName, 0, DraroTixVPNSubKeyName);
                WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, keyName, val, DraroTixVPNSubKeyName);
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, string.Format("{0}:restoring: '{1}', value: '{2}'", MethodBase.GetCurrentMethod().Name, keyName, val));

                if (deleteBackup)
                {
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":delete backup key'" + backupKeyName + "'");
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, backupKeyName, DraroTixVPNSubKeyName); // we dont need it any more.
                }
            }
            else
            {
                Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":nothing to restore. key: '" + backupKeyName + "' could not be found.");

                // When BackupRegistryKey found no source it removed the backup, so with
                // deleteOrigin, true by default, this deletes any value written since; passing
                // false keeps it.
                if (deleteOrigin)
                {
                    Log.WriteLineEx(m_TraceSwitchGPOSettings, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":delete key'" + keyName + "'");
                    DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, keyName, DraroTixVPNSubKeyName); // we dont need it any more.
                }
            }
        }

        /// <summary>
        /// HKLM; only exactly 1 reports GRE mode.
        /// </summary>
        public bool FindGreModeRegistryKey()
        {
            bool greMode = false;
            if (ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, GREMode, 0) == 1)
                greMode = true;

            return greMode;
        }

        /// <summary>
        /// The numbers match the text ReadUnifiedUiModeFromRegistry gets from a DWORD, so stored
        /// values 0, 1 and 2 map to these members.
        /// </summary>
        public enum UnifiedUiMode
        {
            SdpOnly = 0,
            EppOnly = 1,
            Unified = 2
        }
    }
}
