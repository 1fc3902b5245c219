// Stand-in for Windows.Security.Credentials and Windows.Security.Authentication.Web.Core (the web
// account manager). No account provider is installed here: FindAccountProviderAsync finds none and
// a token request answers AccountProviderNotAvailable.
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Security.Credentials;

namespace Windows.Security.Credentials
{
    public class WebAccountProvider
    {
        private WebAccountProvider()
        {
        }
    }

    public class WebAccount
    {
        public string UserName { get; }
    }
}

namespace Windows.Security.Authentication.Web.Core
{
    public static class WebAuthenticationCoreManager
    {
        public static IAsyncOperation<WebAccountProvider> FindAccountProviderAsync(string webAccountProviderId, string authority)
        {
            return new AsyncOperation<WebAccountProvider>(Task.FromResult<WebAccountProvider>(null));
        }

        public static IAsyncOperation<WebTokenRequestResult> GetTokenSilentlyAsync(WebTokenRequest request)
        {
            return new AsyncOperation<WebTokenRequestResult>(Task.FromResult(new WebTokenRequestResult(WebTokenRequestStatus.AccountProviderNotAvailable)));
        }
    }

    /// <summary>No provider can take a request here, so only the properties the caller adds are kept.</summary>
    public class WebTokenRequest
    {
        public WebTokenRequest(WebAccountProvider provider, string scope, string clientId)
        {
        }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    public class WebTokenRequestResult
    {
        internal WebTokenRequestResult(WebTokenRequestStatus status)
        {
            ResponseStatus = status;
        }

        public WebTokenRequestStatus ResponseStatus { get; }
        public IReadOnlyList<WebTokenResponse> ResponseData { get; } = new List<WebTokenResponse>();
        public WebProviderError ResponseError { get; }
    }

    public enum WebTokenRequestStatus
    {
        Success = 0,
        UserCancel = 1,
        UserInteractionRequired = 3,
        AccountProviderNotAvailable = 4
    }

    public class WebTokenResponse
    {
        public string Token { get; }
        public WebAccount WebAccount { get; }
        public IDictionary<string, string> Properties { get; }
    }

    public class WebProviderError
    {
        public string ErrorMessage { get; }
    }
}
