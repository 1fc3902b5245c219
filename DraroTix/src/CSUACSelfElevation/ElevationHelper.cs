using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace CSUACSelfElevation
{
    /// <summary>
    /// Answers the administrator and elevation questions for the current process and user.
    /// </summary>
    internal static class ElevationHelper
    {
        private const int TokenElevation = 20;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass,
            out TOKEN_ELEVATION tokenInformation, int tokenInformationLength, out int returnLength);

        /// <summary>
        /// True when the process runs with the Administrators group enabled.
        /// </summary>
        internal static bool IsRunAsAdmin()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// True when the user belongs to Administrators, also when UAC has filtered the group out
        /// of this (not elevated) process's token, where it stays as a deny-only group.
        /// </summary>
        internal static bool IsUserInAdminGroup()
        {
            string administrators = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null).Value;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return identity.Claims.Any(claim => claim.Value == administrators);
            }
        }

        /// <summary>
        /// True when the process token is elevated.
        /// </summary>
        internal static bool IsProcessElevated()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return GetTokenInformation(identity.Token, TokenElevation, out TOKEN_ELEVATION elevation,
                    Marshal.SizeOf(typeof(TOKEN_ELEVATION)), out _) && elevation.TokenIsElevated != 0;
            }
        }
    }
}
