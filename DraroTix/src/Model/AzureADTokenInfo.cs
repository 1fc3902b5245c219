using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace DraroTix.Model
{
    /// <summary>
    /// Outcome of one token request. OK carries the token, identity and properties; UIRequired and
    /// Error carry only the Error text.
    /// </summary>
    public class AzureADTokenInfo
    {
        public enum TokenResult
        {
            /// <summary>
            /// No value is 0, so a default TokenResult matches none of them.
            /// </summary>
            OK = 1,
            UIRequired = 2,
            Error = 3
        };

        /// <summary>
        /// Tenant ID of this AAD account
        /// </summary>
        public Guid TenantId { get; private set; } = Guid.Empty;

        /// <summary>
        /// On-premises SID of this AAD account, if present
        /// </summary>
        public String OnPremSID { get; private set; } = String.Empty;

        public AzureADTokenInfo(String token, String identity, IDictionary<String, String> properties)
        {
            Result = TokenResult.OK;
            Token = token;
            Identity = identity;

            // Copy the properties so that later reads do not go through the runtime callable wrapper.

            Dictionary<string, string> ps = new Dictionary<String, String>(properties);
            // The copy also shields Properties from later changes to the caller's dictionary.
            Properties = new ReadOnlyDictionary<string, string>(ps);

            if (ps.TryGetValue("TenantId", out String TenantIdStr))
            {
                // A TenantId that is not a GUID string throws FormatException out of the
                // constructor.
                TenantId = new Guid(TenantIdStr);
            }
            if (ps.TryGetValue("onprem_sid", out String OnPremSIDStr))
            {
                OnPremSID = OnPremSIDStr;
            }
        }

        /// <summary>
        /// Token, Identity and Properties stay null, and TenantId stays Guid.Empty.
        /// </summary>
        public AzureADTokenInfo(bool isUiReqired, String errorText)
        {
            Result = isUiReqired ? TokenResult.UIRequired : TokenResult.Error;
            Error = errorText;
        }
        public String Error { get; private set; } = String.Empty;

        public TokenResult Result { get; private set; }

        /// <summary>
        /// Token received from AAD
        /// </summary>
        public String Token { get; private set; }

        /// <summary>
        /// UPN: userPrincipalName of this AAD account
        /// </summary>
        public String Identity { get; private set; }

        /// <summary>
        /// Properties returned with the token
        /// </summary>
        public ReadOnlyDictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// The token and the properties are not written to the log.
        /// </summary>
        public void DumpToLog(TraceSwitch sw)
        {
            Log.WriteLineEx(sw, TraceLevel.Info, "AzureADTokenInfo:");
            Log.WriteLineEx(sw, TraceLevel.Info, "- Identity: " + Identity);
            Log.WriteLineEx(sw, TraceLevel.Info, "- Error: " + Error);
            Log.WriteLineEx(sw, TraceLevel.Info, String.Format("- Tenant ID: {0}", TenantId));
        }
    }
}
