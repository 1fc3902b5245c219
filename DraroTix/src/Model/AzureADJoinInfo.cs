using System;
using System.Runtime.InteropServices;

namespace DraroTix.Model
{
    /// <summary>
    /// Snapshot of the device's Azure AD join state, copied out of the native structure.
    /// </summary>
    public class AzureADJoinInfo
    {
        public enum DSREG_JOIN_TYPE
        {
            DSREG_UNKNOWN_JOIN = 0,
            /// <summary>
            /// Mirrors the native join type values. An unlisted native value is kept as a raw
            /// number by the cast in the constructor.
            /// </summary>
            DSREG_DEVICE_JOIN = 1,
            DSREG_WORKPLACE_JOIN = 2
        }

        public DSREG_JOIN_TYPE JoinType { get; private set; }
        public String DeviceId { get; private set; } = String.Empty;
        public String IdpDomain { get; private set; } = String.Empty;
        public String TenantId { get; private set; } = String.Empty;
        public String JoinUserEmail { get; private set; } = String.Empty;
        public String TenantDisplayName { get; private set; } = String.Empty;
        public String MdmEnrollmentUrl { get; private set; } = String.Empty;
        public String MdmTermsOfUseUrl { get; private set; } = String.Empty;
        public String MdmComplianceUrl { get; private set; } = String.Empty;
        public String UserSettingSyncUrl { get; private set; } = String.Empty;

        [DllImport("netapi32.dll", EntryPoint = "NetGetAadJoinInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern Int32 NetGetAadJoinInformation(String pcszTenantId, out IntPtr ppJoinInfo);

        [DllImport("netapi32.dll", EntryPoint = "NetFreeAadJoinInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern void NetFreeAadJoinInformation(IntPtr joinInfo);

        /// <summary>
        /// Field order and types must match the native DSREG_JOIN_INFO layout, because it is read
        /// with PtrToStructure.
        /// </summary>
        private struct DSREG_JOIN_INFO
        {
            public Int32 joinType;
            public IntPtr pJoinCertificate;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String DeviceId;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String IdpDomain;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String TenantId;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String JoinUserEmail;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String TenantDisplayName;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String MdmEnrollmentUrl;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String MdmTermsOfUseUrl;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String MdmComplianceUrl;

            [MarshalAs(UnmanagedType.LPWStr)]
            public String UserSettingSyncUrl;

            public IntPtr pUserInfo;
        }

        private AzureADJoinInfo(IntPtr ptrJoinInfo)
        {
            // String fields are copied into managed strings here, so they stay valid after the
            // native block is freed. A null native string replaces the empty-string default with
            // null.
            DSREG_JOIN_INFO ji = (DSREG_JOIN_INFO)Marshal.PtrToStructure(ptrJoinInfo, typeof(DSREG_JOIN_INFO));

            DeviceId = ji.DeviceId;
            IdpDomain = ji.IdpDomain;
            JoinType = (DSREG_JOIN_TYPE)ji.joinType;
            JoinUserEmail = ji.JoinUserEmail;
            MdmComplianceUrl = ji.MdmComplianceUrl;
            MdmEnrollmentUrl = ji.MdmEnrollmentUrl;
            MdmTermsOfUseUrl = ji.MdmTermsOfUseUrl;
            TenantDisplayName = ji.TenantDisplayName;
            TenantId = ji.TenantId;
            UserSettingSyncUrl = ji.UserSettingSyncUrl;
        }

        /// <summary>
        /// Returns a null-ref on failure
        /// </summary>
        /// <returns></returns>
        public static AzureADJoinInfo getAADJoinInfo()
        {
            IntPtr ptrJoinInfo = IntPtr.Zero;
            Int32 result = -1;

            try
            {
                // A null tenant id asks for the device's own join information. Failing to load the
                // DLL or find the export is treated like any other failure.
                result = NetGetAadJoinInformation(null, out ptrJoinInfo);
            }
            catch (Exception)
            {
                return null;
            }

            // Any nonzero HRESULT means no information is available.
            if (result != 0)    // S_OK
            {
                return null;
            }

            AzureADJoinInfo res = null;
            try
            {
                // If the pointer is zero or cannot be read, the exception is caught and null is
                // returned.
                res = new AzureADJoinInfo(ptrJoinInfo);
            }
            catch (Exception)
            {
                res = null;
            }

            // Freed whether or not the copy succeeded. Reached only after a successful native
            // call.
            NetFreeAadJoinInformation(ptrJoinInfo);
            return res;
        }
    }
}
