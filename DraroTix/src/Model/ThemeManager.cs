/*
 * Tracks the Windows light and dark theme settings, republishes their changes as GUI events, and
 * picks tray icons to match the system theme. The singleton reads both registry flags once when it
 * is built and then rereads them whenever Windows raises a General user-preference change,
 * publishing an event only for a flag that actually changed. GetIcon remembers the last requested
 * icon type so that GetCurrentThemedIcon can re-render it after a theme switch. Version parses
 * dotted version strings and compares them by their first three parts. NewVersionDialogRequest is
 * a plain data carrier.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DraroTix.Model
{
    public class ThemeManager
    {
        private static readonly TraceSwitch _traceswitch = new TraceSwitch("ThemeManager", "ThemeManager:", "Verbose");

        private const string PERSONALIZE_KEY = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        private const string APPS_USE_LIGHT_THEME = "AppsUseLightTheme";
        private const string SYSTEM_USES_LIGHT_THEME = "SystemUsesLightTheme";

        /// <summary>
        /// Created eagerly, so the registry read and the SystemEvents subscription happen the first
        /// time the type is used.
        /// </summary>
        public static ThemeManager Instance { get; } = new ThemeManager();

        public bool IsSystemDarkMode { get; private set; }
        public bool IsAppDarkMode { get; private set; }

        /// <summary>
        /// Starts as Disconnected, so GetCurrentThemedIcon returns the disconnected icon until
        /// GetIcon is called.
        /// </summary>
        public TrayIconType CurrentIconType { get; private set; } = TrayIconType.Disconnected;

        private ThemeManager()
        {
            IsSystemDarkMode = DetectSystemDarkMode();
            IsAppDarkMode = DetectAppDarkMode();

            Log.WriteLineEx(_traceswitch, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: Initial theme - IsSystemDarkMode={IsSystemDarkMode}, IsAppDarkMode={IsAppDarkMode}");

            // Subscribing to this static event keeps the instance reachable until Dispose
            // unsubscribes it.
            SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
        }

        private bool DetectSystemDarkMode()
        {
            return DetectTheme(SYSTEM_USES_LIGHT_THEME);
        }

        private bool DetectAppDarkMode()
        {
            return DetectTheme(APPS_USE_LIGHT_THEME);
        }

        /// <summary>
        /// Returns true only when the value exists and equals 0; a missing key, a missing value, or
        /// a non-int value (its cast throws and is caught) all yield false, meaning light.
        /// </summary>
        private bool DetectTheme(string valueName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PERSONALIZE_KEY))
                {
                    if (key != null)
                    {
                        object value = key.GetValue(valueName);
                        if (value != null)
                        {
                            return (int)value == 0; // 0 = Dark mode, 1 = Light mode
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceswitch, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Error reading {valueName} from registry: {ex.Message}");
            }

            return false; // Default to light mode
        }

        private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Both flags are reread on every General change, but an event is published only for a
            // flag whose value differs, and it carries the new bool.
            if (e.Category == UserPreferenceCategory.General)
            {
                bool newSystemDarkMode = DetectSystemDarkMode();
                bool newAppDarkMode = DetectAppDarkMode();

                if (newSystemDarkMode != IsSystemDarkMode)
                {
                    IsSystemDarkMode = newSystemDarkMode;
                    Log.WriteLineEx(_traceswitch, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: System theme changed - IsSystemDarkMode={IsSystemDarkMode}");
                    EventManager.Instance.publish(GuiEvents.SystemTheme_Changed, IsSystemDarkMode);
                }

                if (newAppDarkMode != IsAppDarkMode)
                {
                    IsAppDarkMode = newAppDarkMode;
                    Log.WriteLineEx(_traceswitch, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: App theme changed - IsAppDarkMode={IsAppDarkMode}");
                    EventManager.Instance.publish(GuiEvents.AppTheme_Changed, IsAppDarkMode);
                }
            }
        }

        public void Dispose()
        {
            SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
        }


        public System.Drawing.Icon GetIcon(TrayIconType iconType)
        {
            // Records the type as a side effect, so a later GetCurrentThemedIcon call reuses it.
            CurrentIconType = iconType;
            return GetIconForType(iconType);
        }

        public System.Drawing.Icon GetCurrentThemedIcon()
        {
            return GetIconForType(CurrentIconType);
        }

        private System.Drawing.Icon GetIconForType(TrayIconType iconType)
        {
            // The choice depends on IsSystemDarkMode only; IsAppDarkMode has no effect on which
            // icon is used.
            switch (iconType)
            {
                case TrayIconType.Connected:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_connected : DraroTix.Properties.Resources.lm_connected;
                case TrayIconType.Disconnected:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_disconnected : DraroTix.Properties.Resources.lm_disconnected;
                case TrayIconType.Bypass:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_bypass : DraroTix.Properties.Resources.lm_bypass;
                case TrayIconType.ConnectedWarning:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_connected_wrn : DraroTix.Properties.Resources.lm_connected_wrn;
                case TrayIconType.ConnectedError:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_connected_error : DraroTix.Properties.Resources.lm_connected_err;
                case TrayIconType.DisconnectedError:
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_disconnected_error : DraroTix.Properties.Resources.lm_disconnected_error;
                default:
                    Log.WriteLineEx(_traceswitch, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: Unknown icon type {iconType}");
                    return IsSystemDarkMode ? DraroTix.Properties.Resources.dm_disconnected : DraroTix.Properties.Resources.lm_disconnected;
            }
        }
    }
    /// <summary>
    /// Splits on '.' and parses up to four parts; extra parts are ignored. "2.5.1" gives Major 2,
    /// Minor 5, Micro 1, Build 0, and null or an empty string gives all zeros. A non-numeric part
    /// makes Convert.ToInt32 throw.
    /// </summary>
    public class Version
    {
        public Version(string version)
        {
            Micro = Build = Minor = Major = 0;
            if (version != null && version.Length > 0)
            {
                string[] tokens = version.Split('.');

                Major = Convert.ToInt32(tokens[0]);

                Micro = Minor = 0;
                if (tokens.Length > 1)
                {
                    Minor = Convert.ToInt32(tokens[1]);

                    if (tokens.Length > 2)
                    {
                        Micro = Convert.ToInt32(tokens[2]);
                        if (tokens.Length > 3)
                        {
                            Build = Convert.ToInt32(tokens[3]);
                        }
                    }
                }
            }
        }

        public bool Equals(Version ver)
        {
            if (ver == null)
                return false;
            if (Major == ver.Major && Minor == ver.Minor && Micro == ver.Micro)
                return true;
            return false;
        }

        /// <summary>
        /// Also ignores Build, and a null argument throws. For 1.10.0 against 1.9.5, Minor 10
        /// against 9 gives a positive result.
        /// </summary>
        public int CompareTo(Version ver)
        {
            if (Major != ver.Major)
                return Major.CompareTo(ver.Major);
            if (Minor != ver.Minor)
                return Minor.CompareTo(ver.Minor);
            else //compare Micro
                return Micro.CompareTo(ver.Micro);
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Micro { get; private set; }
        public int Build { get; private set; }

        public bool Undefined
        {
            get
            {
                return (Major == 0 && Minor == 0 && Micro == 0 && Build == 0);
            }
        }

        public override string ToString()
        {
            return Major.ToString() + "." + Minor.ToString() + "." + Micro.ToString() + "." + Build.ToString();
        }

    }
    public class NewVersionDialogRequest
    {
        public Version Version { get; set; }
        /// <summary>
        /// Initialised to an empty list, so it is never null unless a caller assigns null.
        /// </summary>
        public List<ulong> SnoozeOptionsEpochSec { get; set; } = new List<ulong>();
        public bool SnoozePolicyEnabled { get; set; }
        public bool Mandatory { get; set; }
        public bool IsCountdown { get; set; }
        public uint SnoozeCount { get; set; }
        public uint MaxSnoozeCount { get; set; }
        public uint FinalCountdownSec { get; set; }
        public uint ShortSnoozeSec { get; set; }
        public bool DebugOnly { get; set; }
    }
}
