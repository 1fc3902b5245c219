/*
 * Result of a token request, with setters that are all private. It is built either as a success or
 * as a failure. A success carries the token, the identity and a read-only copy of the provider's
 * properties. A failure carries a UI-required or error status and a message. DumpToLog writes the
 * identity, error and tenant to a trace switch and leaves the token out.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace DraroTix.Model
{
    public class AzureADTokenInfo
    {
        /// <summary>
        /// Result of acquisition
        /// </summary>
        public enum TokenResult
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 matches no named result. Each
            /// constructor sets Result explicitly.
            /// </summary>
            OK = 1,
            UIRequired = 2,
            Error = 3,
        }

        public TokenResult Result { get; private set; }

        public string Token { get; private set; }

        public string Identity { get; private set; }

        public string Error { get; private set; } = string.Empty;

        public Guid TenantId { get; private set; } = Guid.Empty;

        public String OnPremSID { get; private set; } = string.Empty;

        /// <summary>
        /// Stays null on failure results, whose constructor sets only Result and Error.
        /// </summary>
        public ReadOnlyDictionary<string, string> Properties { get; private set; }


        public AzureADTokenInfo(string token, string identity, IDictionary<string, string> properties)
        {
            this.Result = TokenResult.OK;
            this.Token = token;
            this.Identity = identity;

            // Copying into a new dictionary keeps later changes to the caller's map out of
            // Properties. A null map throws here.
            var props = new Dictionary<string, string>(properties);
            this.Properties = new ReadOnlyDictionary<string, string>(props);

            string val;
            // TenantId and OnPremSID are read from the keys TenantId and onprem_sid when present;
            // otherwise they keep Guid.Empty and the empty string. A TenantId value not in GUID
            // form makes new Guid throw, so no object is built.
            if (props.TryGetValue("TenantId", out val))
                this.TenantId = new Guid(val);

            if (props.TryGetValue("onprem_sid", out val))
                this.OnPremSID = val;
        }

        public AzureADTokenInfo(bool isUiReqired, string errorText)
        {
            // A failure built here has a null token, identity and Properties, and keeps Guid.Empty
            // as its tenant.
            this.Result = isUiReqired ? TokenResult.UIRequired : TokenResult.Error;
            this.Error = errorText;
        }

        public void DumpToLog(TraceSwitch sw)
        {
            Log.WriteLineEx(sw, TraceLevel.Info, "AzureADTokenInfo:");
            Log.WriteLineEx(sw, TraceLevel.Info, "- Identity: " + Identity);
            Log.WriteLineEx(sw, TraceLevel.Info, "- Error: " + Error);
            Log.WriteLineEx(sw, TraceLevel.Info, $"- Tenant ID: {TenantId}");
        }
    }
}
