using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DraroTix.Model;

namespace DraroTix
{
    /// <summary>
    /// Small helpers shared by the client programs.
    /// </summary>
    public static class Utils
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// The screens and dialogs that use it were designed at 8x16 at 96 DPI; the size follows
        /// the current DPI.
        /// </summary>
        public static SizeF GetAutoScaleDimensions(Graphics graphics)
        {
            return new SizeF(8F * graphics.DpiX / 96F, 16F * graphics.DpiY / 96F);
        }

        /// <summary>
        /// Reads a value from the appSettings section of the program's .config file.
        /// </summary>
        public static string ReadSetting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        /// <summary>
        /// The signed-in user as DOMAIN\user and as user principal name. False when either is unknown.
        /// </summary>
        public static bool getUserNames(out string user, out string upn)
        {
            user = NativeMethods.GetUserNameEx(NativeMethods.NameSamCompatible);
            upn = NativeMethods.GetUserNameEx(NativeMethods.NameUserPrincipal);
            return user != null && upn != null;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch.
        /// </summary>
        public static ulong timeStampMs()
        {
            return (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static string UppercaseFirst(string s)
        {
            return string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);
        }

        public static string FormatNumberAsMinutes(double minutes)
        {
            return FormatNumber(minutes, "minute");
        }

        public static string FormatNumberAsHours(double hours)
        {
            return FormatNumber(hours, "hour");
        }

        private static string FormatNumber(double value, string unit)
        {
            return string.Format("{0:0.#} {1}{2}", value, unit, Math.Round(value, 1) == 1 ? "" : "s");
        }

        /// <summary>
        /// Below an hour the interval is given in whole minutes, rounded up; otherwise in hours.
        /// </summary>
        public static string FormatExpirationInterval(TimeSpan interval)
        {
            if (interval.TotalMinutes < 60)
                return FormatNumberAsMinutes(Math.Ceiling(interval.TotalMinutes));
            return FormatNumberAsHours(Math.Round(interval.TotalHours, 1));
        }

        /// <summary>
        /// Time left until endTime (UTC) as hh:mm:ss, never below zero.
        /// </summary>
        public static string RemainingTimeToStringFormatter(DateTime endTime)
        {
            TimeSpan left = endTime - DateTime.UtcNow;
            if (left < TimeSpan.Zero)
                left = TimeSpan.Zero;
            return string.Format("{0:00}:{1:mm\\:ss}", (int)left.TotalHours, left);
        }

        /// <summary>
        /// A random number below maxValue, as text.
        /// </summary>
        public static string GenerateReferenceId(long maxValue = 100000000)
        {
            lock (_random)
            {
                return ((long)(_random.NextDouble() * maxValue)).ToString();
            }
        }

        /// <summary>
        /// The "ip,mask" entries of a valid split tunnel configuration file, or null with error set.
        /// </summary>
        public static string[] CheckSplitTunnelConfigurationFile(Stream file, ref string error)
        {
            return SplitTunnelConfigurationFile.CheckFile(file, ref error)?.Split(';').Skip(1).ToArray();
        }

        /// <summary>
        /// True when the address has no bits set outside the netmask.
        /// </summary>
        public static bool CheckIPAddressMatchNetmask(string ip, string mask)
        {
            byte[] address = IPAddress.Parse(ip).GetAddressBytes();
            byte[] netmask = IPAddress.Parse(mask).GetAddressBytes();
            return address.Length == netmask.Length && !address.Where((b, i) => (b & ~netmask[i]) != 0).Any();
        }

        /// <summary>
        /// Splits "a.b.c.d/n" into the address and its dotted netmask. Returns an error text, or
        /// an empty string on success.
        /// </summary>
        public static string ConvertCIDR(string cidr, out string ip, out string mask)
        {
            ip = mask = string.Empty;
            string[] parts = cidr.Split('/');
            if (parts.Length != 2 || !IsValidAddress(parts[0]) || !int.TryParse(parts[1], out int bits) || bits < 0 || bits > 32)
                return "Wrong format: " + cidr;

            uint m = bits == 0 ? 0 : uint.MaxValue << (32 - bits);
            ip = parts[0];
            mask = string.Format("{0}.{1}.{2}.{3}", m >> 24, (m >> 16) & 255, (m >> 8) & 255, m & 255);
            return CheckIPAddressMatchNetmask(ip, mask) ? string.Empty : "IP address '" + ip + "' did not match Netmask '" + mask + "'";
        }

        /// <summary>
        /// True for a dotted IPv4 address with four parts.
        /// </summary>
        public static bool IsValidAddress(string address)
        {
            return IPAddress.TryParse(address, out IPAddress parsed) && parsed.AddressFamily == AddressFamily.InterNetwork
                && address.Split('.').Length == 4;
        }

        public static bool IsAdministrator()
        {
            return CSUACSelfElevation.ElevationHelper.IsRunAsAdmin();
        }

        /// <summary>
        /// True when this process's session is the active one (not disconnected or locked out).
        /// </summary>
        public static bool isCurrentSessionActive()
        {
            return NativeMethods.GetCurrentSessionConnectState() == NativeMethods.WTSActive;
        }

        public static bool isWin10OrLater()
        {
            return Environment.OSVersion.Version.Major >= 10;
        }

        public static bool notifyInternetSettingsChanged()
        {
            return UTProxyHandler.notifyInternetSettingsUpdated();
        }

        public static string GetOSVersion()
        {
            return Environment.OSVersion.Version.ToString();
        }
    }
}
