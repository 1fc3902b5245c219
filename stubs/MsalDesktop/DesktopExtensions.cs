// Stand-in for Microsoft.Identity.Client.Desktop's DesktopExtensions.WithWindowsBroker. There is no
// Windows account broker (WAM) here to turn on, so the builder is returned as it is and MSAL takes
// its own path without a broker.
namespace Microsoft.Identity.Client.Desktop
{
    public static class DesktopExtensions
    {
        public static PublicClientApplicationBuilder WithWindowsBroker(this PublicClientApplicationBuilder builder, bool enableBroker = true)
        {
            return builder;
        }
    }
}
