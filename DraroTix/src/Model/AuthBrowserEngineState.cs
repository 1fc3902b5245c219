/*
 * Numeric auth browser engine codes, plus rules for updating the rendered engine and for deciding
 * on WebView2 proxy bypass preparation.
 */
namespace DraroTix.Model
{
    public static class AuthBrowserEngineState
    {
        public const uint Unknown = 0;
        public const uint Cef = 1;
        public const uint WebView2 = 2;
        public const uint External = 3;

        public static uint ApplyReport(uint renderedEngine, uint activeEngine, bool isRenderedEngine)
        {
            // Only a report from the rendered engine replaces the value: with rendered 1 and
            // active 2, true gives 2 and false keeps 1.
            return isRenderedEngine ? activeEngine : renderedEngine;
        }

        public static bool ShouldPrepareWebView2ProxyBypass(
            bool externalBrowser,
            uint renderedEngine,
            bool policyEnabled,
            bool runtimeAvailable)
        {
            if (externalBrowser)
            {
                return false;
            }

            return renderedEngine == WebView2
                || (renderedEngine == Unknown && policyEnabled && runtimeAvailable);
        }
    }
}
