using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace DraroTix.Model
{
    internal abstract class AzureADHelper
    {
        protected const string azureADProviderId = "https://login.microsoft.com";

        protected readonly string azureADAuthority;

        protected const string clientIdProduction = "YOUR_PRODUCTION_CLIENT_ID";
        protected const string clientIdStaging = "YOUR_STAGING_CLIENT_ID";

        public abstract bool getAzureADToken(IntPtr allowUIwindowHandle, out AzureADTokenInfo res);
        protected abstract Task<AzureADTokenInfo> getAzureADTokenInternal(String clientId, String scope, IntPtr allowUIwindowHandle);

        /// <summary>
        /// Initialized before the constructor body runs, so the constructor can read it. It is null
        /// when the join information could not be read.
        /// </summary>
        public AzureADJoinInfo JoinInfo { get; } = AzureADJoinInfo.getAADJoinInfo();

        protected AzureADHelper()
        {
            // The tenant authority is used only when the registry asks for it and the device is
            // Azure AD joined with a known tenant. Workplace-joined or unjoined devices use
            // "organizations".
            if (CytelioRegistry.Instance.AzureAdUseTenantAuthority
                && JoinInfo != null && JoinInfo.JoinType == AzureADJoinInfo.DSREG_JOIN_TYPE.DSREG_DEVICE_JOIN
                && !String.IsNullOrEmpty(JoinInfo.TenantId))
            {
                azureADAuthority = JoinInfo.TenantId;
            }
            else
            {
                azureADAuthority = "organizations";
            }
        }

        public static AzureADHelper Create()
        {
            if (CytelioRegistry.Instance.SeamlessAuthUseMsal)
            {
                return new AzureADHelperMsal();
            }
            else
            {
                return new AzureADHelperWinRT();
            }
        }

        public async Task<AzureADTokenInfo> getAzureADTokenAsync(IntPtr allowUIwindowHandle = default)
        {
            String clientId = CytelioRegistry.Instance.AzureAdUseStaging ? AzureADHelper.clientIdStaging : AzureADHelper.clientIdProduction;
            // Asks for the resource's statically configured permissions, e.g.
            // "<clientId>/.default".
            String scope = clientId + "/.default";
            return (await getAzureADTokenInternal(clientId, scope, allowUIwindowHandle).ConfigureAwait(false));
        }

        public Guid getAzureUidFromSid(String sid)
        {
            if (!sid.StartsWith("S-1-12-1-"))
            {
                throw new ArgumentException("sid");
            }
            try
            {
                var subAuthorities = sid.Substring("S-1-12-1-".Length).Split('-');
                // Each sub-authority becomes 4 bytes in machine byte order. Guid needs exactly 16
                // bytes, so only four sub-authorities succeed. Any other count or a non-numeric
                // part ends in ArgumentException.
                Byte[] bytes = new Byte[subAuthorities.Length * 4];
                for (Int32 i = 0; i < subAuthorities.Length; i++)
                {
                    BitConverter.GetBytes(UInt32.Parse(subAuthorities[i])).CopyTo(bytes, i * 4);
                }
                return new Guid(bytes);
            }
            catch (Exception e)
            {
                throw new ArgumentException("sid", e);
            }
        }
    }
}
