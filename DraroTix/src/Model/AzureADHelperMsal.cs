extern alias MSALDesktop;
using MSALDesktop::Microsoft.Identity.Client;
using MSALDesktop::Microsoft.Identity.Client.Desktop;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace DraroTix.Model
{
    /// <summary>
    /// Azure AD token helper that uses the MSAL .NET API with the Windows broker.
    /// </summary>
    internal class AzureADHelperMsal : AzureADHelper
    {
        /// <summary>
        /// Guards _app and _appClientId, because calls arrive from thread-pool tasks.
        /// </summary>
        private readonly object _appLock = new object();
        private IPublicClientApplication _app;
        private String _appClientId;

        private const String msalAuthorityHost = "https://login.microsoftonline.com/";

        public override bool getAzureADToken(IntPtr allowUIwindowHandle, out AzureADTokenInfo res)
        {
            res = null;
            try
            {
                // Task.Run keeps the awaits off the caller's synchronization context while Wait
                // blocks. Failures arrive here as AggregateException.
                Task<AzureADTokenInfo> getAzureADTokenTask = Task.Run(() => getAzureADTokenAsync(allowUIwindowHandle));
                getAzureADTokenTask.Wait();
                if (getAzureADTokenTask.IsCompleted)
                {
                    AzureADTokenInfo info = getAzureADTokenTask.Result;
                    res = info;
                    if (info.Result == AzureADTokenInfo.TokenResult.OK) return true;
                    if (info.Result == AzureADTokenInfo.TokenResult.UIRequired)
                        Log.WriteLine("MSAL: get AzureAD token: UI Required: " + info.Error);
                    else
                        Log.WriteLine("MSAL: ERROR getting AzureAD token: " + info.Error);
                }
            }
            catch (Exception e)
            {
                Log.WriteLine("MSAL: ERROR exception while getting AzureAD token: " + describeException(e));
            }

            return false;
        }

        protected override async Task<AzureADTokenInfo> getAzureADTokenInternal(String clientId, String scope, IntPtr allowUIwindowHandle)
        {
            String[] scopes = new String[] { scope };
            bool interactionAllowed = (allowUIwindowHandle != IntPtr.Zero);

            try
            {
                IPublicClientApplication app = getOrCreateApp(clientId);

                AuthenticationResult result;
                try
                {
                    // First tries the Windows signed-in account through the broker without UI.
                    // Without a window, a MsalUiRequiredException skips the filter below and
                    // becomes a UI-required result.
                    result = await app.AcquireTokenSilent(scopes, PublicClientApplication.OperatingSystemAccount).ExecuteAsync()
                                      .ConfigureAwait(false);
                }
                catch (MsalUiRequiredException ex) when (interactionAllowed)
                {
                    // Silent is not enough. Escalate to an interactive call bound to the given window.
                    Log.WriteLine(String.Format("MSAL: silent requires interaction (classification: {0}) - escalating to interactive", ex.Classification));
                    result = await acquireInteractive(app, scopes, allowUIwindowHandle).ConfigureAwait(false);
                }

                return toTokenInfo(result);
            }
            catch (MsalUiRequiredException e)
            {
                // Reached when silent acquisition needs UI and no window was given, or when the
                // interactive call throws this too.
                return new AzureADTokenInfo(true, e.Message);
            }
            catch (MsalClientException e) when (e.ErrorCode == "authentication_canceled")
            {
                // User cancelled is treated like UI-required by design.
                return new AzureADTokenInfo(true, "User Cancelled");
            }
            catch (MsalException e)
            {
                // MsalUiRequiredException and MsalClientException are both MsalException, so their
                // catches must stay above this one.
                Log.WriteLine("MSAL: acquisition failed [" + e.ErrorCode + "]: " + e.Message);
                return new AzureADTokenInfo(false, e.Message);
            }
            catch (Exception e)
            {
                // Any other failure, including a tenant id that AzureADTokenInfo cannot parse as a
                // GUID, becomes an Error result rather than an exception.
                Log.WriteLine("MSAL: unexpected failure: " + describeException(e));
                return new AzureADTokenInfo(false, e.Message);
            }
        }

        private static async Task<AuthenticationResult> acquireInteractive(IPublicClientApplication app, String[] scopes, IntPtr hwnd)
        {
            // Parents the broker dialog to the given window and preselects the Windows account.
            return await app.AcquireTokenInteractive(scopes)
                            .WithParentActivityOrWindow(hwnd)
                            .WithAccount(PublicClientApplication.OperatingSystemAccount)
                            .ExecuteAsync().ConfigureAwait(false);
        }

        private IPublicClientApplication getOrCreateApp(String clientId)
        {
            lock (_appLock)
            {
                // One app is reused while the client id stays the same, so its token cache
                // survives between calls. A different client id builds a new app. The authority
                // comes from a readonly field and does not change.
                if (_app != null && _appClientId == clientId) return _app;

                String authority = msalAuthorityHost + azureADAuthority;
                _app = PublicClientApplicationBuilder
                            .Create(clientId)
                            .WithAuthority(authority, validateAuthority: true)
                            .WithWindowsBroker(true)    // WAM broker
                            .WithLogging(msalLog, LogLevel.Warning, enablePiiLogging: false, enableDefaultPlatformLogging: false)
                            .Build();
                _appClientId = clientId;

                Log.WriteLine("MSAL: created PublicClientApplication clientId=" + clientId + " authority=" + authority);
                return _app;
            }
        }

        /// <summary>
        /// PII logging is disabled when the app is built, so containsPii is not checked here.
        /// </summary>
        private static void msalLog(LogLevel level, String message, Boolean containsPii)
        {
            Log.WriteLine(String.Format("MSAL[{0}]: {1}", level, message));
        }

        private static AzureADTokenInfo toTokenInfo(AuthenticationResult result)
        {
            // The WinRT helper reads these from WebAccount.Properties.
            // MSAL does not expose a properties bag on the account, so the same values come from the result and its claims:
            //   - TenantId: result.TenantId (tid of the token)
            //   - OID:      result.UniqueId (oid of the token)
            //   - onprem_sid: the 'onprem_sid' claim of the token, if present
            Dictionary<String, String> props = new Dictionary<String, String>();

            String tenantId = !String.IsNullOrEmpty(result.TenantId) ? result.TenantId : getClaim(result.ClaimsPrincipal, "tid");
            if (!String.IsNullOrEmpty(tenantId))
            {
                props["TenantId"] = tenantId;     // parsed by new Guid(...)
                props["tid"] = tenantId;
            }

            String oid = !String.IsNullOrEmpty(result.UniqueId) ? result.UniqueId : getClaim(result.ClaimsPrincipal, "oid");
            if (!String.IsNullOrEmpty(oid))
            {
                props["OID"] = oid;
            }

            // The claims principal holds the ID token's claims. When onprem_sid is missing there,
            // the access token payload is read instead.
            String onPremSid = getClaim(result.ClaimsPrincipal, "onprem_sid");
            if (String.IsNullOrEmpty(onPremSid))
            {
                onPremSid = getAccessTokenClaim(result.AccessToken, "onprem_sid");
            }
            if (!String.IsNullOrEmpty(onPremSid))
            {
                props["onprem_sid"] = onPremSid;
            }

            // Null when the result carries no account.
            string identity = result.Account?.Username;
            return new AzureADTokenInfo(result.AccessToken, identity, props);
        }

        private static String getClaim(ClaimsPrincipal principal, String type)
        {
            if (principal == null) return null;
            Claim c = principal.FindFirst(type);
            return c?.Value;
        }

        //
        // Reads a claim from the payload of the JWT access token.
        //
        private static String getAccessTokenClaim(String jwt, String type)
        {
            try
            {
                String[] parts = jwt?.Split('.');
                if (parts == null || parts.Length < 2) return null;
                // JWT segments are base64url without padding, so they are converted to standard
                // base64 first.
                String base64 = parts[1].Replace('-', '+').Replace('_', '/');
                // Pads to a multiple of 4. For example, length 22 gets two '=' and length 24 gets
                // none.
                base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
                Newtonsoft.Json.Linq.JObject payload = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(base64)));
                // Null when the claim is absent. Any decoding or parsing failure also gives null
                // and logs only the exception type.
                return payload.Value<String>(type);
            }
            catch (Exception e)
            {
                Log.WriteLine("MSAL: could not read '" + type + "' from the access token: " + e.GetType().Name);
                return null;
            }
        }

        //
        // Walk the AggregateException and the InnerException chain and write every exception's type and message into the log.
        //
        private static String describeException(Exception ex)
        {
            if (ex is AggregateException agg)
            {
                // Flatten unwraps nested aggregates. Only the first inner exception and its chain
                // are described, e.g. "A: outer <- B: inner".
                ex = agg.Flatten().InnerException ?? ex;
            }
            var descriptions = new List<String>();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                descriptions.Add(e.GetType().FullName + ": " + e.Message);
            }
            return String.Join(" <- ", descriptions);
        }
    }
}
