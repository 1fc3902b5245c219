using System;
using System.Runtime.InteropServices;

namespace DraroTix.Model
{
    /// <summary>
    /// Information about the Azure AD directory the device was registered with.
    /// </summary>
    public class AzureADJoinInfo
    {
        public DSREG_JOIN_TYPE JoinType { get; private set; }
        public string DeviceId { get; private set; } = string.Empty;
        public string IdpDomain { get; private set; } = string.Empty;
        public string TenantId { get; private set; } = string.Empty;
        public string JoinUserEmail { get; private set; } = string.Empty;
        public string TenantDisplayName { get; private set; } = string.Empty;
        public string MdmEnrollmentUrl { get; private set; } = string.Empty;
        public string MdmTermsOfUseUrl { get; private set; } = string.Empty;
        public string MdmComplianceUrl { get; private set; } = string.Empty;
        public string UserSettingSyncUrl { get; private set; } = string.Empty;

        /// <summary>
        /// The type of join registered between the Azure AD directory and the device.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1712:DoNotPrefixEnumValuesWithTypeName", Justification = "Final")]
        public enum DSREG_JOIN_TYPE
        {
            /// <summary>
            /// Order matters: the native joinType integer is cast straight to this enum.
            /// </summary>
            DSREG_UNKNOWN_JOIN,
            DSREG_DEVICE_JOIN,
            DSREG_WORKPLACE_JOIN
        }

        /// <summary>
        /// Field order and types must match the native DSREG_JOIN_INFO layout. The two pointer
        /// fields are kept only to hold the offsets and are never read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DSREG_JOIN_INFO
        {
            public int joinType;
            public IntPtr pJoinCertificate;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string DeviceId;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string IdpDomain;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TenantId;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string JoinUserEmail;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string TenantDisplayName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MdmEnrollmentUrl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MdmTermsOfUseUrl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string MdmComplianceUrl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string UserSettingSyncUrl;
            public IntPtr pUserInfo;
        }

        private AzureADJoinInfo(IntPtr ptrJoinInfo)
        {
            DSREG_JOIN_INFO pJoinInfo = (DSREG_JOIN_INFO)Marshal.PtrToStructure(ptrJoinInfo, typeof(DSREG_JOIN_INFO));
            // The strings are copied into managed memory here, so they stay valid after the native
            // block is freed. A null native string replaces the empty default with null.
            DeviceId = pJoinInfo.DeviceId;
            IdpDomain = pJoinInfo.IdpDomain;
            // Any value outside 0 to 2 passes through as an unnamed enum value.
            JoinType = (DSREG_JOIN_TYPE)pJoinInfo.joinType;
            JoinUserEmail = pJoinInfo.JoinUserEmail;
            MdmComplianceUrl = pJoinInfo.MdmComplianceUrl;
            MdmEnrollmentUrl = pJoinInfo.MdmEnrollmentUrl;
            MdmTermsOfUseUrl = pJoinInfo.MdmTermsOfUseUrl;
            TenantDisplayName = pJoinInfo.TenantDisplayName;
            TenantId = pJoinInfo.TenantId;
            UserSettingSyncUrl = pJoinInfo.UserSettingSyncUrl;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int NetGetAadJoinInformation(string pcszTenantId, out IntPtr ppJoinInfo);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern void NetFreeAadJoinInformation(IntPtr joinInfo);

        /// <summary>
        /// Gets the Azure AD directory the device was registered with.
        /// </summary>
        /// <returns>
        /// Azure AD <see cref="AzureADJoinInfo"/> if present. null when device doesn not 
        /// registered on directory or the device is on Windows 7.
        /// </returns>
        public static AzureADJoinInfo getAADJoinInfo()
        {
            // Use a pointer to store the DSREG_JOIN_INFO structure.
            IntPtr ptrJoinInfo = System.IntPtr.Zero;

            // Var to cache the results of calling NetGetAadJoinInformation
            int netResult = -1;

            // Where netapi32 lacks this entry point the call throws, and null is returned.
            try
            {
                netResult = NetGetAadJoinInformation(null, out ptrJoinInfo);
            }
            catch (System.Exception)
            {
                // NetGetAadJoinInformation does not exist 
                return null;
            }

            // Check to see if it succeeds. Anything other than 0 is treated as a failure
            if (netResult != 0)
            {
                // Any nonzero result means no join info is available.
                return null;
            }

            // Create an instance of JoinInfo 
            AzureADJoinInfo joinInfo = null;
            // A zero pointer or an unexpected layout throws during marshalling, which gives null
            // rather than a partial object. The native block is freed afterwards either way.
            try
            {
                joinInfo = new AzureADJoinInfo(ptrJoinInfo);
            }
            catch (System.Exception)
            {
                joinInfo = null;
            }

            // Free the DSREG_JOIN_INFO structure created under the hood by calling NetGetAadJoinInformation.
            NetFreeAadJoinInformation(ptrJoinInfo);

            return joinInfo;
        }
    }
}
