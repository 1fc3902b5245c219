/*
 * Finds the installed product version by scanning the Windows uninstall registry for entries whose
 * DisplayName is "PrinoRix", and caches the result in _version. Every public getter runs the scan
 * only while _version is null or empty, so a scan that finds nothing is repeated on the next
 * access. InstallLocation and InstallDate are filled only as side effects of that scan. Set
 * replaces the cached string and skips the registry. The Version class it returns comes from the
 * same namespace, not from System.
 */
using System;
using System.Linq;

namespace DraroTix.Model
{
    public static class InstalledVersion
    {
        /// <summary>
        /// Null or empty means "not found yet"; after the lookup it holds three dot-separated
        /// parts, such as "1.2.3", or whatever Set stored.
        /// </summary>
        static String _version = null;
        static String _InstallLocation = String.Empty;
        static String _InstallDate = String.Empty;

        public static Version Version
        {
            get
            {
                if (String.IsNullOrEmpty(_version))
                {
                    _version = GetInstalledVersion();
                }
                return new Version(_version);
            }
        }

        public static String InstallLocation
        {
            get
            {
                // The lookup runs here only for its side effect of filling _InstallLocation and
                // _InstallDate.
                if (String.IsNullOrEmpty(_version))
                {
                    _version = GetInstalledVersion();
                }
                return _InstallLocation;
            }
            private set
            {
                _InstallLocation = value;
            }
        }
        public static String InstallDate
        {
            get
            {
                if (String.IsNullOrEmpty(_version))
                {
                    _version = GetInstalledVersion();
                }
                return _InstallDate;
            }
            private set
            {
                _InstallDate = value;
            }
        }
        /// <summary>
        /// Only the version string changes; InstallLocation and InstallDate keep whatever a
        /// previous scan stored, or stay empty.
        /// </summary>
        public static void Set(string str)
        {
            _version = str;
        }

        public new static String ToString()
        {
            if (String.IsNullOrEmpty(_version))
            {
                _version = GetInstalledVersion();
            }
            return _version;
        }

        private static bool ValueNameExists(string[] valueNames, string valueName)
        {
            // Compares names case-insensitively by lower-casing both sides.
            return valueNames.Where(s => s.ToLower() == valueName.ToLower()).FirstOrDefault() != null;
        }

        /// <summary>
        /// Among matching entries the one whose InstallDate string sorts last wins: with entries
        /// dated "A" then "B", "A" is taken first and "B" replaces it because "A".CompareTo("B")
        /// &lt; 0. Entries that have a SystemComponent value are skipped.
        /// </summary>
        private static string SetInstalledVersion(string appName, string regKey)
        {
            string installedVersion = String.Empty;

            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey))
            {
                foreach (string subKeyName in key.GetSubKeyNames())
                {
                    using (var subKey = key.OpenSubKey(subKeyName))
                    {
                        if (ValueNameExists(subKey.GetValueNames(), "DisplayName")
                            && ValueNameExists(subKey.GetValueNames(), "DisplayVersion")
                            && !ValueNameExists(subKey.GetValueNames(), "SystemComponent")
                            && appName == subKey.GetValue("DisplayName").ToString())
                        {
                            _InstallLocation = subKey.GetValue("InstallLocation").ToString();

                            // _InstallDate is static, so a date recorded by an earlier scan is
                            // still there when this comparison runs.
                            if (_InstallDate == String.Empty)
                            {
                                installedVersion = Get3OctetVersion(subKey.GetValue("DisplayVersion").ToString());
                                _InstallDate = subKey.GetValue("InstallDate").ToString();
                            }
                            else if (_InstallDate.CompareTo(subKey.GetValue("InstallDate").ToString()) < 0)
                            {
                                _InstallDate = subKey.GetValue("InstallDate").ToString();
                                installedVersion = Get3OctetVersion(subKey.GetValue("DisplayVersion").ToString());
                            }
                        }

                    }
                }
            }
            return installedVersion;
        }

        private static string GetInstalledVersion()
        {
            string uninstallRegistryKey64 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            string uninstallRegistryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            string version = String.Empty;

            // On a 64-bit OS the WOW6432Node view is searched first, and the native view is
            // searched only if that yields an empty string or throws.
            if (Environment.Is64BitOperatingSystem)
            {
                try
                {
                    version = SetInstalledVersion("PrinoRix", uninstallRegistryKey64);
                }
                catch { }
            }
            if (version == String.Empty)
            {
                try
                {
                    version = SetInstalledVersion("PrinoRix", uninstallRegistryKey);
                }
                catch { }
            }
            return version;
        }

        private static string Get3OctetVersion(string version)
        {
            return version.Substring(0, version.LastIndexOf("."));
        }

    }
}
