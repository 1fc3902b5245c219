using System;
using System.Threading.Tasks;

namespace DraroTix.Model
{
    /// <summary>
    /// Base class for working with AzureAD
    /// </summary>
    abstract class AzureADHelper
    {
        /// <summary>
        /// Information about the Azure Active Directory the device was registered with
        /// </summary>
        public AzureADJoinInfo JoinInfo { get; } = AzureADJoinInfo.getAADJoinInfo();

        protected const string azureADProviderId = "https://login.microsoft.com";
        protected readonly string azureADAuthority;
        protected AzureADHelper()
        {
            // The tenant authority is used only when the registry enables it and the device is
            // directory-joined, not workplace-joined, with a non-empty tenant. Otherwise
            // "organizations" accepts any work or school account. JoinInfo is already set here
            // because property initializers run before the constructor body.
            if (CytelioRegistry.Instance.AzureAdUseTenantAuthority && (JoinInfo != null) && (JoinInfo.JoinType == AzureADJoinInfo.DSREG_JOIN_TYPE.DSREG_DEVICE_JOIN) && !String.IsNullOrEmpty(JoinInfo.TenantId))
            {
                this.azureADAuthority = JoinInfo.TenantId;
            }
            else
            {
                this.azureADAuthority = "organizations";
            }
        }

        // Application client IDs

        protected const string clientIdProduction = "<PRODUCTION_CLIENT_ID>";
        protected const string clientIdStaging = "<STAGING_CLIENT_ID>";

        /// <summary>
        /// Acquires AzureAD tenant-specific access token for device-based authentication
        /// </summary>
        /// <param name="allowUIwindowHandle">IntPtr.Zero for silent token acquisition, handle of UI window if interaction with user is acceptable</param>
        /// <returns>result of token acquisition OR null if exception occured</returns>
        public abstract bool getAzureADToken(IntPtr allowUIwindowHandle, out AzureADTokenInfo res);

        public async Task<AzureADTokenInfo> getAzureADTokenAsync(IntPtr allowUIwindowHandle)
        {
            string clientId = CytelioRegistry.Instance.AzureAdUseStaging ? AzureADHelper.clientIdStaging : AzureADHelper.clientIdProduction;
            // For example, client ID "abc" gives scope "abc/.default".
            string scope = $"{clientId}/.default";

            // ConfigureAwait(false) keeps continuations off the caller's context. This matters
            // because getAzureADToken blocks on this task.
            return await getAzureADTokenInternal(clientId, scope, allowUIwindowHandle).ConfigureAwait(false);
        }

        protected abstract Task<AzureADTokenInfo> getAzureADTokenInternal(string clientId, string scope, IntPtr allowUIwindowHandle);

        /// <summary>
        /// Convert Azure UID to DPAPI SID string
        /// </summary>
        /// <param name="sid">DPAPI SID in string representation</param>
        /// <returns>AAD UID if conversion is possible</returns>
        /// <exception cref="ArgumentException"></exception>
        public Guid getAzureUidFromSid(string sid)
        {
            const string validPrefix = "S-1-12-1-";
            if (!sid.StartsWith(validPrefix))
                throw new ArgumentException("sid");

            // Bad numbers, values above UInt32.MaxValue and a wrong component count all surface as
            // ArgumentException.
            try
            {
                string[] sidComponents = sid.Substring(validPrefix.Length)
                   .Split('-');

                // Each component becomes 4 bytes in BitConverter order, and new Guid needs exactly
                // 16 bytes, so exactly four components are required. For example,
                // "S-1-12-1-1-2-3-4" gives bytes 01 00 00 00 02 00 00 00 03 00 00 00 04 00 00 00
                // on little-endian Windows.
                byte[] guid = new byte[sidComponents.Length * 4];
                for (int i = 0; i < sidComponents.Length; i++)
                {
                    BitConverter.GetBytes(UInt32.Parse(sidComponents[i]))
                       .CopyTo(guid, i * 4);
                }
                return new Guid(guid);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("sid", ex);
            }
        }
    }
}
