/*
 * Hosts an embedded WebView2 browser for a login flow and turns its native events into a smaller
 * set of its own: initialization success or failure, process failure, loading-state changes and
 * load errors. Construction only creates the control and hooks its top-level events.
 * InitializeAsync must run next to build a WebView2 environment with two custom schemes
 * registered, and the completion handler then wires the core's events and locks down its settings.
 * Navigations to either custom scheme are cancelled and handed to CustomSchemeHandler, whose
 * result picks a success or error page shown in place. A flag and a per-navigation URL map carry
 * state from start handlers to completion handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;
using DraroTix.Properties;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace DraroTix.Screens
{
    /// <summary>
    /// Carries the new value of the wrapper's loading flag; it is raised only from SetLoading, so
    /// successive events alternate between true and false.
    /// </summary>
    internal class WebView2AuthNavigationStateChangedEventArgs : EventArgs
    {
        public WebView2AuthNavigationStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; }
    }

    /// <summary>
    /// Describes a failed load; IsMainFrame is true for top-level failures and for exceptions
    /// thrown inside Navigate, and false for sub-frame failures.
    /// </summary>
    internal class WebView2AuthLoadErrorEventArgs : EventArgs
    {
        public WebView2AuthLoadErrorEventArgs(string failedUrl, string errorText, bool isMainFrame)
        {
            FailedUrl = failedUrl;
            ErrorText = errorText;
            IsMainFrame = isMainFrame;
        }

        public string FailedUrl { get; }
        public string ErrorText { get; }
        public bool IsMainFrame { get; }
    }

    internal class WebView2AuthBrowser : IDisposable
    {
        private readonly WebView2 _webView;
        /// <summary>
        /// Set once the core finishes initializing successfully; nothing in this class clears it
        /// again, not even a process failure.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Mirrors the last value published through SetLoading, which keeps IsLoading consistent
        /// with the LoadingStateChanged events.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Set just before the response page is loaded with NavigateToString, so the next top-level
        /// completion, which belongs to that page, only ends the loading state and is never
        /// reported as a failure.
        /// </summary>
        private bool _handlingCustomSchemeResponse;
        /// <summary>
        /// Maps a sub-frame navigation id to the URL it started with, because the completion event
        /// carries no URL; entries are removed on completion and all are dropped on Dispose.
        /// </summary>
        private readonly Dictionary<ulong, string> _frameNavigationUrls = new Dictionary<ulong, string>();
        /// <summary>
        /// Static, so one switch governs the log output of every instance.
        /// </summary>
        private static System.Diagnostics.TraceSwitch _traceSwitchWebView2 = new System.Diagnostics.TraceSwitch("WebView2", "WebView2:");

        public WebView2AuthBrowser()
        {
            // Docked to the bottom edge, so layout overrides the Location given here, stretches
            // the width and keeps the height.
            _webView = new WebView2
            {
                AllowExternalDrop = false,
                Location = new System.Drawing.Point(0, 20),
                Size = new System.Drawing.Size(450, 630),
                Dock = System.Windows.Forms.DockStyle.Bottom,
                Visible = true
            };

            // Only the control's own events can be attached now; the core's events are attached in
            // ConfigureCoreWebView2 because the core does not exist until initialization
            // completes.
            _webView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;
            _webView.NavigationStarting += WebView_NavigationStarting;
            _webView.NavigationCompleted += WebView_NavigationCompleted;
        }

        public System.Windows.Forms.Control Control => _webView;
        public bool IsInitialized => _initialized;
        public bool IsLoading => _isLoading;
        /// <summary>
        /// Empty rather than null while no page has been set.
        /// </summary>
        public string Address => _webView.Source?.ToString() ?? string.Empty;
        /// <summary>
        /// Receives each custom-scheme URI; a true result shows the success page, while false or a
        /// null handler shows the error page.
        /// </summary>
        public Func<Uri, bool> CustomSchemeHandler { get; set; }

        public event EventHandler InitializedChanged;
        public event EventHandler InitializationFailed;
        public event EventHandler ProcessFailed;
        public event EventHandler<WebView2AuthNavigationStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<WebView2AuthLoadErrorEventArgs> LoadError;

        /// <summary>
        /// Being async void, it cannot be awaited; the outcome arrives only as InitializedChanged
        /// or InitializationFailed. Failure is raised here when runtime preparation reports false
        /// or any step throws, and from the completion handler when the control reports failure.
        /// </summary>
        public async void InitializeAsync()
        {
            try
            {
                if (!WebView2Runtime.TryPrepareEnvironment(_traceSwitchWebView2, MethodBase.GetCurrentMethod().Name))
                {
                    InitializationFailed?.Invoke(this, EventArgs.Empty);
                    return;
                }

                // Per-user profile folder under local application data, so cookies and cache
                // persist across runs; CreateDirectory does nothing if the folder already exists.
                string userDataFolder = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "DraroTix",
                    "WebView2");
                System.IO.Directory.CreateDirectory(userDataFolder);

                // Registering both schemes makes their URIs reach NavigationStarting, where
                // TryHandleCustomScheme intercepts them; they are declared without an authority
                // (host) component.
                var schemeRegistrations = new List<CoreWebView2CustomSchemeRegistration>
                {
                    new CoreWebView2CustomSchemeRegistration("catoias")
                    {
                        HasAuthorityComponent = false
                    },
                    new CoreWebView2CustomSchemeRegistration("catoiasint")
                    {
                        HasAuthorityComponent = false
                    }
                };

                // Arguments in order: extra browser switches that turn off GPU use and WebGL,
                // default language, no target runtime version, single sign-on with the OS primary
                // account allowed, and the custom schemes.
                var environmentOptions = new CoreWebView2EnvironmentOptions(
                    "--disable-gpu --disable-gpu-vsync --disable-webgl",
                    null,
                    null,
                    true,
                    schemeRegistrations);
                // A null browser folder selects the installed runtime; EnsureCoreWebView2Async
                // then leads to CoreWebView2InitializationCompleted, which finishes setup.
                var environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder, environmentOptions);
                await _webView.EnsureCoreWebView2Async(environment);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: WebView2 initialization exception: {ex}");
                InitializationFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Navigate(string url)
        {
            // Null or empty URLs are ignored without raising any event.
            if (string.IsNullOrEmpty(url))
                return;

            try
            {
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 navigate to {RegexUtilities.CensorUrl(url)}");
                // Before the core exists, assigning Source is used instead, and the control
                // navigates once its core is ready.
                if (_webView.CoreWebView2 != null)
                {
                    _webView.CoreWebView2.Navigate(url);
                }
                else
                {
                    _webView.Source = new Uri(url);
                }
            }
            catch (Exception ex)
            {
                // A malformed URL or a core error is reported as a main-frame load error and ends
                // any loading state, so the caller is not left waiting for a completion.
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: WebView2 navigate exception: {ex}");
                LoadError?.Invoke(this, new WebView2AuthLoadErrorEventArgs(url, ex.Message, true));
                SetLoading(false);
            }
        }

        /// <summary>
        /// Does nothing before initialization; failures are only logged.
        /// </summary>
        public void Stop()
        {
            try
            {
                _webView.CoreWebView2?.Stop();
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: WebView2 stop exception: {ex.Message}");
            }
        }

        /// <summary>
        /// Clears cookies of the persistent profile, so the next sign-in starts without a prior
        /// session; before initialization it only logs a warning.
        /// </summary>
        public void DeleteCookies()
        {
            try
            {
                if (_webView.CoreWebView2?.CookieManager == null)
                {
                    Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: Cannot delete WebView2 cookies, CookieManager is null");
                    return;
                }

                _webView.CoreWebView2.CookieManager.DeleteAllCookies();
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 cookies deleted");
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: WebView2 cookie deletion exception: {ex.Message}");
            }
        }

        /// <summary>
        /// Detaches handlers before disposing: core events exist only after successful
        /// initialization, control events from construction, and the control is disposed last.
        /// </summary>
        public void Dispose()
        {
            if (_webView.CoreWebView2 != null)
            {
                _webView.CoreWebView2.ServerCertificateErrorDetected -= CoreWebView2_ServerCertificateErrorDetected;
                _webView.CoreWebView2.ProcessFailed -= CoreWebView2_ProcessFailed;
                _webView.CoreWebView2.NewWindowRequested -= CoreWebView2_NewWindowRequested;
                _webView.CoreWebView2.FrameNavigationStarting -= CoreWebView2_FrameNavigationStarting;
                _webView.CoreWebView2.FrameNavigationCompleted -= CoreWebView2_FrameNavigationCompleted;
            }
            _frameNavigationUrls.Clear();
            _webView.CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;
            _webView.NavigationStarting -= WebView_NavigationStarting;
            _webView.NavigationCompleted -= WebView_NavigationCompleted;
            _webView.Dispose();
        }

        private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 initialization completed. Success={e.IsSuccess}, error={e.InitializationException}");
            // Both checks are needed: a reported success with no core is still treated as a
            // failure.
            if (!e.IsSuccess || _webView.CoreWebView2 == null)
            {
                InitializationFailed?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Set before configuration and before InitializedChanged, so subscribers already see
            // IsInitialized as true.
            _initialized = true;
            ConfigureCoreWebView2();
            InitializedChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ConfigureCoreWebView2()
        {
            _webView.CoreWebView2.ServerCertificateErrorDetected += CoreWebView2_ServerCertificateErrorDetected;
            _webView.CoreWebView2.ProcessFailed += CoreWebView2_ProcessFailed;
            _webView.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
            _webView.CoreWebView2.FrameNavigationStarting += CoreWebView2_FrameNavigationStarting;
            _webView.CoreWebView2.FrameNavigationCompleted += CoreWebView2_FrameNavigationCompleted;

            // Hides the context menu, developer tools and status bar, leaving only the page
            // itself.
            _webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            _webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
            _webView.CoreWebView2.Settings.IsStatusBarEnabled = false;
            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 settings configured");
        }

        private void CoreWebView2_ServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
        {
            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Rejecting certificate error for {RegexUtilities.CensorUrl(e.RequestUri)}, status={e.ErrorStatus}");
            // Every certificate error is rejected, which cancels that request instead of letting
            // the page load.
            e.Action = CoreWebView2ServerCertificateErrorAction.Cancel;
        }

        private void CoreWebView2_ProcessFailed(object sender, CoreWebView2ProcessFailedEventArgs e)
        {
            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: WebView2 process failed. Kind={e.ProcessFailedKind}, reason={e.Reason}");
            ProcessFailed?.Invoke(this, EventArgs.Empty);
        }

        private void CoreWebView2_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: Blocking WebView2 new window and navigating current view to {RegexUtilities.CensorUrl(e.Uri)}");
            // Handled stops WebView2 from opening a window of its own; the popup's target is then
            // loaded in this same view.
            e.Handled = true;
            Navigate(e.Uri);
        }

        private void CoreWebView2_FrameNavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // A null Uri is stored as empty so the completion handler always finds a string.
            _frameNavigationUrls[e.NavigationId] = e.Uri ?? string.Empty;
        }

        /// <summary>
        /// Example: a frame starts navigation id 7 and completes with ConnectionAborted; the policy
        /// receives (false, false, true), and if it deems that actionable, LoadError fires with the
        /// stored URL, the status name and IsMainFrame false.
        /// </summary>
        private void CoreWebView2_FrameNavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (!_frameNavigationUrls.TryGetValue(e.NavigationId, out var navigatedUrl))
                navigatedUrl = string.Empty;
            _frameNavigationUrls.Remove(e.NavigationId);

            bool isCanceled = e.WebErrorStatus == CoreWebView2WebErrorStatus.OperationCanceled;
            bool isConnectionAborted = e.WebErrorStatus == CoreWebView2WebErrorStatus.ConnectionAborted;
            if (!AuthBrowserLoadErrorPolicy.IsActionableNavigationFailure(
                e.IsSuccess,
                isCanceled,
                isConnectionAborted))
            {
                // Failures the policy does not act on are logged at Info; successes return
                // silently.
                if (!e.IsSuccess)
                {
                    Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 sub-frame navigation canceled, status={e.WebErrorStatus}, url={RegexUtilities.CensorUrl(navigatedUrl)}");
                }
                return;
            }

            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: WebView2 sub-frame navigation failed, status={e.WebErrorStatus}, url={RegexUtilities.CensorUrl(navigatedUrl)}");
            // Sub-frame failures never touch the loading state, which follows top-level navigation
            // only.
            LoadError?.Invoke(this, new WebView2AuthLoadErrorEventArgs(navigatedUrl, e.WebErrorStatus.ToString(), false));
        }

        private void WebView_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Intercepted navigations return before the loading state is raised.
            if (TryHandleCustomScheme(e))
                return;

            Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 navigating to {RegexUtilities.CensorUrl(e.Uri)}");
            SetLoading(true);
        }

        /// <summary>
        /// Returns true after cancelling the navigation and showing the response page; returns
        /// false for other schemes and, after logging, for any exception, including an unparseable
        /// URI or one thrown by the handler.
        /// </summary>
        private bool TryHandleCustomScheme(CoreWebView2NavigationStartingEventArgs e)
        {
            try
            {
                var uri = new Uri(e.Uri);
                // Uri reports Scheme in lower case, so mixed-case callback URIs still match.
                if (uri.Scheme != "catoias" && uri.Scheme != "catoiasint")
                    return false;

                // Cancelling keeps WebView2 from trying to load the scheme itself.
                e.Cancel = true;
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 custom scheme callback: {RegexUtilities.CensorUrl(e.Uri)}");
                bool loginSuccessful = CustomSchemeHandler?.Invoke(uri) == true;
                // Must be set before NavigateToString so the completion raised for the generated
                // page is absorbed by WebView_NavigationCompleted.
                _handlingCustomSchemeResponse = true;
                _webView.NavigateToString(
                    AuthResponsePage.Build(
                        loginSuccessful ? "You are now logged in" : "Something went wrong. You can retry or contact our support",
                        loginSuccessful ? AuthResponsePageStyle.Success : AuthResponsePageStyle.Error));
                SetLoading(false);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: WebView2 custom scheme handling exception: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Example: the main page times out, so the policy receives (false, false, false); if
        /// actionable, LoadError fires with the current Address and IsMainFrame true, and loading
        /// then ends. Every path through this handler ends the loading state.
        /// </summary>
        private void WebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (_handlingCustomSchemeResponse)
            {
                _handlingCustomSchemeResponse = false;
                SetLoading(false);
                return;
            }

            if (!e.IsSuccess)
            {
                bool isCanceled = e.WebErrorStatus == CoreWebView2WebErrorStatus.OperationCanceled;
                bool isConnectionAborted = e.WebErrorStatus == CoreWebView2WebErrorStatus.ConnectionAborted;
                if (!AuthBrowserLoadErrorPolicy.IsActionableNavigationFailure(
                    e.IsSuccess,
                    isCanceled,
                    isConnectionAborted))
                {
                    Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: WebView2 navigation canceled, status={e.WebErrorStatus}");
                    SetLoading(false);
                    return;
                }

                Log.WriteLineEx(_traceSwitchWebView2, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: WebView2 navigation failed, status={e.WebErrorStatus}, url={RegexUtilities.CensorUrl(Address)}");
                LoadError?.Invoke(this, new WebView2AuthLoadErrorEventArgs(Address, e.WebErrorStatus.ToString(), true));
            }
            SetLoading(false);
        }

        /// <summary>
        /// Raises LoadingStateChanged only on a real change, so repeated calls with the same value
        /// do nothing.
        /// </summary>
        private void SetLoading(bool isLoading)
        {
            if (_isLoading == isLoading)
                return;

            _isLoading = isLoading;
            LoadingStateChanged?.Invoke(this, new WebView2AuthNavigationStateChangedEventArgs(isLoading));
        }
    }
}
