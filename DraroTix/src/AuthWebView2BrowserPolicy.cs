namespace DraroTix
{
    /// <summary>
    /// Policy logic for enabling WebView2 in embedded authentication, isolated from the
    /// registry/runtime mechanism. Resolution order:
    ///
    /// <list type="number">
    /// <item>Local override: any value other than the sentinel wins.</item>
    /// <item>GPO override: any non-sentinel value wins.</item>
    /// <item>Built-in default: <c>false</c>.</item>
    /// </list>
    /// </summary>
    public static class WebView2EmbeddedAuthBrowserPolicy
    {
        /// <summary>Sentinel for a value that is not defined.</summary>
        public const ulong ValueNotDefined = 9999UL;

        /// <summary>WebView2 enabled iff override is 1; absent/0/other values resolve to CEF.</summary>
        public static bool IsEnabled(ulong localValue, ulong gpValue)
        {
            // A local value set to anything other than 1, including 0, disables WebView2 even if
            // group policy enables it.
            if (localValue != ValueNotDefined)
                return localValue == 1UL;

            return gpValue == 1UL;
        }
    }

    /// <summary>
    /// Pure policy helpers for the active embedded-browser identity and the WebView2 proxy
    /// preparation gate.
    /// </summary>
    public static class AuthBrowserEngineState
    {
        /// <summary>No embedded content has reported yet.</summary>
        public const uint Unknown = 0u;
        /// <summary>CEF is the rendered content.</summary>
        public const uint Cef = 1u;
        /// <summary>WebView2 is the rendered content.</summary>
        public const uint WebView2 = 2u;
        /// <summary>Auth is rendered in the system browser; no embedded content at all.</summary>
        public const uint External = 3u;

        public static uint ApplyReport(uint renderedEngine, uint activeEngine, bool isRenderedEngine)
        {
            // Only the engine that is actually rendering may update the recorded engine; reports
            // from any other engine leave it unchanged.
            return isRenderedEngine ? activeEngine : renderedEngine;
        }

        /// <summary>
        /// An external browser creates no embedded content, so nothing is prepared for it.
        /// Once the rendered engine is known, preparation happens only for WebView2;
        /// before that, it depends on the policy and on the runtime being available.
        /// </summary>
        public static bool ShouldPrepareWebView2ProxyBypass(
            bool externalBrowser,
            uint renderedEngine,
            bool policyEnabled,
            bool runtimeAvailable)
        {
            if (externalBrowser)
                return false;

            if (renderedEngine != Unknown)
                return renderedEngine == WebView2;

            return policyEnabled && runtimeAvailable;
        }
    }

    public static class AuthBrowserLoadErrorPolicy
    {
        public static bool ShouldAbort(bool isMainFrame, bool abortSubFrameErrors)
        {
            // Main-frame errors always abort the load; sub-frame errors abort it only when
            // enabled.
            return isMainFrame || abortSubFrameErrors;
        }

        public static bool IsActionableNavigationFailure(
            bool isSuccess,
            bool operationCanceled,
            bool connectionAborted)
        {
            // Cancelled or aborted navigations are not treated as failures, because they are
            // expected when the page redirects or closes.
            return !isSuccess && !operationCanceled && !connectionAborted;
        }
    }
}
