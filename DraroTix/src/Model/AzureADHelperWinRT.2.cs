/*
 * Obtains an Azure AD access token through the Windows web account manager. The synchronous
 * getAzureADToken runs the base class's getAzureADTokenAsync on a pool thread and blocks until it
 * ends. getAzureADTokenAsync picks the client ID and scope and calls the override here. The
 * override finds the account provider, builds the request, and asks for the token either silently
 * or, when a window handle is given, through a native helper that can show UI. Each provider
 * response becomes an AzureADTokenInfo.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Windows.Security.Authentication.Web.Core;
using Windows.Security.Credentials;

namespace DraroTix.Model
{
    class AzureADHelperWinRT : AzureADHelper
    {
        [DllImport("wrhlpr.dll", CallingConvention = CallingConvention.StdCall)]
        static extern Windows.Foundation.IAsyncOperation<WebTokenRequestResult>
        requestTokenAsyncHelper(IntPtr handle, Windows.Security.Authentication.Web.Core.WebTokenRequest request);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        delegate void LoggerCallbackDelegate(Int32 level, [MarshalAs(UnmanagedType.LPStr)] string message);
        [DllImport("wrhlpr.dll", CallingConvention = CallingConvention.StdCall)]
        static extern void setLoggerCallback(Int32 level, 
            [MarshalAs(UnmanagedType.FunctionPtr)] LoggerCallbackDelegate loggerCallback);
        /// <summary>
        /// Kept in a static field so the delegate handed to native code as a function pointer stays
        /// reachable and is not collected while the helper may still call it.
        /// </summary>
        private static readonly LoggerCallbackDelegate loggerCallbackDelegate = loggerCallback;

        /// <see cref="AzureADHelper.getAzureADToken"/>
        public override bool getAzureADToken(IntPtr allowUIwindowHandle, out AzureADTokenInfo res)
        {
            res = null;
            try
            {
                var t = this.getAzureADTokenInternal(allowUIwindowHandle);
                // Wait blocks the caller until the pool task ends. A faulted task throws here and
                // falls to the catch, which returns false with res still null.
                t.Wait();
                if (t.IsCompleted)
                {
                    AzureADTokenInfo aadRes = t.Result;
                    res = aadRes;
                    // res is set for every completed result, so on false the caller can still read
                    // Result and Error to tell UI-required apart from other errors.
                    if (aadRes.Result == AzureADTokenInfo.TokenResult.OK)
                    {
                        return true;
                    }
                    else
                    {
                        if (aadRes.Result == AzureADTokenInfo.TokenResult.UIRequired)
                            Log.WriteLine("get AzureAD token: UI Required: " + aadRes.Error);
                        else
                            Log.WriteLine("ERROR geting AzureAD token: " + aadRes.Error);

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("ERROR exception while geting AzureAD token: " + ex.Message);
            }

            return false;
        }

        private Task<AzureADTokenInfo> getAzureADTokenInternal(IntPtr allowUIwindowHandle)
        {
            // Task.Run starts the async chain on the thread pool, away from the caller's
            // synchronization context, while the caller blocks in Wait.
            return Task.Run(() => { return getAzureADTokenAsync(allowUIwindowHandle); });
        }

        /// <exception cref="Exception">on errors</exception>
        protected override async Task<AzureADTokenInfo> getAzureADTokenInternal(string clientId, string scope, IntPtr allowUIwindowHandle)
        {
            // azureADAuthority is the device's tenant ID when the base constructor chose it, and
            // "organizations" otherwise.
            WebAccountProvider wap = await WebAuthenticationCoreManager.FindAccountProviderAsync(azureADProviderId, this.azureADAuthority);

            WebTokenRequest wtr = new WebTokenRequest(wap, scope, clientId);
            // https://docs.microsoft.com/en-us/uwp/api/windows.security.authentication.web.core.webtokenrequest
            wtr.Properties.Add("resource", clientId); // the resource that we want token to access

            WebTokenRequestResult wtrResult = null;

            // A non-zero handle allows interaction: the native helper receives the window handle
            // for any sign-in UI and logs through loggerCallback with level 2. A zero handle
            // requests the token silently.
            if (allowUIwindowHandle != IntPtr.Zero)
            {
                setLoggerCallback(2, loggerCallbackDelegate);
                wtrResult = await requestTokenAsyncHelper(allowUIwindowHandle, wtr);
            }
            else
            {
                // silently request token
                wtrResult = await WebAuthenticationCoreManager.GetTokenSilentlyAsync(wtr);
            }

            if (wtrResult.ResponseStatus == WebTokenRequestStatus.Success)
            {
                // Only the first response is used. Its token, account user name and properties go
                // into the success result.
                WebTokenResponse response = wtrResult.ResponseData[0];
                return new AzureADTokenInfo(response.Token, response.WebAccount.UserName, response.Properties);

            }
            else if (wtrResult.ResponseStatus == WebTokenRequestStatus.UserCancel)
            {
                // A user cancel is reported as UI required, with the text User Cancelled, rather
                // than as a plain error.
                return new AzureADTokenInfo(isUiReqired: true, errorText: "User Cancelled");
            }
            else
            {
                // token request not successul
                string error = wtrResult?.ResponseError?.ErrorMessage;
                // Only UserInteractionRequired marks the result as UI required. Any other status
                // becomes an Error result carrying the provider's message, which may be null.
                return new AzureADTokenInfo(isUiReqired: (wtrResult.ResponseStatus == WebTokenRequestStatus.UserInteractionRequired), 
                    errorText: error);
            }

        }

        private static void loggerCallback(Int32 level, string message)
        {
            // The level argument is ignored, and every message goes to the log with a WRHlpr
            // prefix.
            Log.WriteLine("WRHlpr: " + message);
        }

    }
}
