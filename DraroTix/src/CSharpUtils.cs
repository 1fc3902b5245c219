/*
 * Helpers for application state and anti-tamper values: extension predicates that test an AppState
 * or OverrideReason against fixed sets of members, display text for AntiTamperRequestError,
 * lowercase hex encoding of byte arrays, and a SHA-256 hex hasher. Most predicates call
 * GenericUtils.In, so each is a plain membership test over the members it lists. The two EventArgs
 * classes carry a state transition (previous and new AppState) and a received push notification to
 * event handlers.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Proto.SdpClientEnums;
using Proto.ClientAntiTamper;

namespace DraroTix
{
    #region partial classes

    public static class AppStateUtils
    {
        /// <summary>
        /// True for six states: three authentication phases (connected unauthenticated,
        /// reauthenticating, pre-login), each with its Uipending variant.
        /// </summary>
        public static bool IsAuthenticatingUser(this AppState state)
        {
            return state.In(
                AppState.ConnectedUnauthenticated,
                AppState.ConnectedUnauthenticatedUipending,
                AppState.ConnectedReauthenticating,
                AppState.ConnectedReauthenticatingUipending,
                AppState.PreLoginAuthenticatingUser,
                AppState.PreLoginAuthenticatingUserUipending);
        }

        /// <summary>
        /// Differs from IsVPNAutoStartAllowed only by also accepting Bypass, so a start from Bypass
        /// passes here but not the automatic check.
        /// </summary>
        public static bool IsVPNStartAllowed(this AppState state)
        {
            return state.In(
                AppState.WaitingForCredentials,
                AppState.Bypass,
                AppState.PreLogin,
                AppState.TunnellessOfficeMode);
        }

        public static bool IsVPNAutoStartAllowed(this AppState state)
        {
            return state.In(
                AppState.WaitingForCredentials,
                AppState.PreLogin,
                AppState.TunnellessOfficeMode);
        }

        public static bool IsPreLoginAuthenticatingUser(this AppState state)
        {
            return state.In(
                AppState.PreLoginAuthenticatingUser,
                AppState.PreLoginAuthenticatingUserUipending);
        }

        public static bool isConnectedReauthenticating(this AppState state)
        {
            return state.In(
                AppState.ConnectedReauthenticating,
                AppState.ConnectedReauthenticatingUipending);
        }

        /// <summary>
        /// Unlike its neighbours this is called as a static method, not as an extension; it is true
        /// for exactly four states and false for every other value, including numbers that match no
        /// member.
        /// </summary>
        public static bool isConnectingState(AppState state) {
            switch (state) {
            case AppState.CytelioConnecting:
            case AppState.CytelioReconnectingWaitAdapter:
            case AppState.WaitAdapter:
            case AppState.ConnectingCaptivePortal:
                return true;
            default:
                return false;
            }
        }

        public static bool IsAntiTamperTempBypass(this OverrideReason overrideReason)
        {
            return overrideReason.In(
                OverrideReason.TempBypassUpgradeCode,
                OverrideReason.TempBypassManualCode,
                OverrideReason.TempBypassUninstallCode,
                OverrideReason.TempBypassAction);
        }
    }

    public static class ProtoEnumExtensions
    {
        /// <summary>
        /// Any value without its own case, including a number outside the enum, reaches the default
        /// branch and reads as "Unknown Error".
        /// </summary>
        public static string ToDisplayString(this AntiTamperRequestError value)
        {
            switch (value)
            {
                case AntiTamperRequestError.NoError:
                    return "No Error";
                case AntiTamperRequestError.InvalidCode:
                    return "Invalid Code";
                case AntiTamperRequestError.RateLimit:
                    return "Too Many Attempts";
                case AntiTamperRequestError.ControllerIsNull:
                    return "Anti-Tamper Not Initialized";
                case AntiTamperRequestError.UnknownError:
                default:
                    return "Unknown Error";
            }
        }
    }

    public static class ConversionExtension
    {
        /// <summary>
        /// Indexed by a nibble value from 0 to 15, which yields its lowercase hex digit.
        /// </summary>
        private static string lookup = "0123456789abcdef";
        /// <summary>
        /// Writes two lowercase digits per byte, high nibble first: 0xAF gives left 10 and right
        /// 15, so "af". An empty array gives an empty string, and a null array throws when the
        /// foreach starts.
        /// </summary>
        public static string ToHexString(this byte[] bytes)
        {
            using (System.IO.StringWriter writer = new System.IO.StringWriter())
            {
                foreach (var b in bytes)
                {
                    int left = b >> 4;
                    int right = b & 0xf;
                    writer.Write(lookup[left]);
                    writer.Write(lookup[right]);
                }

                return writer.ToString();
            }
        }
    }

    #endregion

    #region util class

    public static class GenericUtils
    {
        /// <summary>
        /// True when val equals any element of values under the type's default equality; if no
        /// values are passed the array is empty and the result is false.
        /// </summary>
        public static bool In<T>(this T val, params T[] values) where T : struct
        {
            return values.Contains(val);
        }
    }

    #endregion

    #region internal classes

    class HashUtilities : IDisposable
    {
        private SHA256 _sha;
        public HashUtilities()
        {
            _sha = SHA256.Create();
        }

        public void Dispose() {
            _sha.Dispose();
        }

        /// <summary>
        /// Gives SHA-256 of the UTF-8 bytes as 64 uppercase hex digits, because BitConverter writes
        /// pairs such as "AF-01" and the dashes are removed. One SHA256 instance is reused across
        /// calls until Dispose releases it.
        /// </summary>
        public string HashWeak(string val)
        {
            var bytes = Encoding.UTF8.GetBytes(val);
            return BitConverter.ToString(_sha.ComputeHash(bytes)).Replace("-", string.Empty);
        }

    }


    #endregion

    public class AppStateChangedEventArgs : EventArgs
    {
        public AppState PrevState { get; set; }
        public AppState NewState { get; set; }

        public AppStateChangedEventArgs()
        {

        }
    }

    public class PushNotificationEventArgs : EventArgs
    {
        public PushNotificationEventArgs(S2cPushNotification notification)
        {
            this.Notification = notification;
        }

        public S2cPushNotification Notification { get; private set; }
    }
}
