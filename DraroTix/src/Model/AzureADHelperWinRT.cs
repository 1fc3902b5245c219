using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Security.Authentication.Web.Core;
using Windows.Security.Credentials;

namespace DraroTix.Model
{
    /// <summary>
    /// Token helper that calls the Windows web account manager directly. An interactive request
    /// goes through the native helper together with the window handle.
    /// </summary>
    internal class AzureADHelperWinRT : AzureADHelper
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void LoggerCallbackDelegate(Int32 level, [MarshalAs(UnmanagedType.LPStr)] String message);

        [DllImport("wrhlpr.dll", CallingConvention = CallingConvention.StdCall)]
        static private extern IAsyncOperation<WebTokenRequestResult> requestTokenAsyncHelper(IntPtr handle, WebTokenRequest request);

        [DllImport("wrhlpr.dll", CallingConvention = CallingConvention.StdCall)]
        static private extern void setLoggerCallback(Int32 level, [MarshalAs(UnmanagedType.FunctionPtr)] LoggerCallbackDelegate loggerCallback);
        static private readonly LoggerCallbackDelegate loggerCallbackDelegate = loggerCallback;

        /// <summary>
        /// Blocks until a result exists and returns true only for OK. res stays null when an
        /// exception is thrown; otherwise it carries the UI-required or error result.
        /// </summary>
        public override bool getAzureADToken(IntPtr allowUIwindowHandle, out AzureADTokenInfo res)
        {
            res = null;
            try
            {
                // Runs the async work on the thread pool, so its awaits do not need the caller's
                // synchronization context while Wait blocks that thread.
                var getAzureADTokenTask = getAzureADTokenInternal(allowUIwindowHandle);
                // Wait rethrows any failure wrapped in an AggregateException, which the catch
                // below logs.
                getAzureADTokenTask.Wait();
                if (getAzureADTokenTask.IsCompleted)
                {
                    var info = getAzureADTokenTask.Result;
                    res = info;
                    if (info.Result == AzureADTokenInfo.TokenResult.OK) return true;
                    if (info.Result == AzureADTokenInfo.TokenResult.UIRequired)
                        Log.WriteLine("get AzureAD token: UI Required: " + info.Error);
                    else
                        Log.WriteLine("ERROR geting AzureAD token: " + info.Error);
                }
            }
            catch (Exception e)
            {
                Log.WriteLine("ERROR exception while geting AzureAD token: " + e.Message);
            }

            return false;
        }

        private Task<AzureADTokenInfo> getAzureADTokenInternal(IntPtr allowUIwindowHandle)
        {
            // Goes through the base getAzureADTokenAsync so that the client id and scope are
            // chosen in one place.
            return Task.Run(() => getAzureADTokenAsync(allowUIwindowHandle));
        }

        static private void loggerCallback(Int32 level, String message)
        {
            Log.WriteLine("WRHlpr: " + message);
        }

        protected override async Task<AzureADTokenInfo> getAzureADTokenInternal(String clientId, String scope, IntPtr allowUIwindowHandle)
        {
            AzureADTokenInfo info = null;
            var provider = await WebAuthenticationCoreManager.FindAccountProviderAsync("https://login.microsoft.com", azureADAuthority);
            var webTokenRequest = new WebTokenRequest(provider, scope, clientId);
            webTokenRequest.Properties.Add("resource", clientId);

            WebTokenRequestResult webTokenRequestResult = null;
            // A zero window handle means no UI may be shown, so only the silent request is made.
            if (allowUIwindowHandle != IntPtr.Zero)
            {
                // Routes the native helper's log output into this client's log before the
                // interactive call.
                setLoggerCallback(2, loggerCallbackDelegate);
                webTokenRequestResult = await requestTokenAsyncHelper(allowUIwindowHandle, webTokenRequest);
            }
            else
            {
                webTokenRequestResult = await WebAuthenticationCoreManager.GetTokenSilentlyAsync(webTokenRequest);
            }

            if (webTokenRequestResult.ResponseStatus == WebTokenRequestStatus.Success)
            {
                var wtr = webTokenRequestResult.ResponseData[0];
                info = new AzureADTokenInfo(wtr.Token, wtr.WebAccount.UserName, wtr.Properties);
            }
            else if (webTokenRequestResult.ResponseStatus == WebTokenRequestStatus.UserCancel)
            {
                // A user cancel is reported as UI-required, not as an error.
                info = new AzureADTokenInfo(true, "User Cancelled");
            }
            else
            {
                // Only UserInteractionRequired maps to UI-required. Every other failure status
                // becomes Error with the provider's message.
                info = new AzureADTokenInfo((webTokenRequestResult.ResponseStatus == WebTokenRequestStatus.UserInteractionRequired),
                                            webTokenRequestResult?.ResponseError?.ErrorMessage);
            }

            return info;
        }
    }
}
