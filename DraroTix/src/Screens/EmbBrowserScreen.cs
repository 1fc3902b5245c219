/*
 * Hosts the sign-in web page inside the app, using either a WebView2 control or a CEF (CefSharp)
 * browser, and turns the page's final custom-scheme callback into sign-in results for the rest of
 * the client. Work arrives as EventManager events such as BrowserNavigate and CredentialUpdate; a
 * navigate request that comes too early is cached and replayed once the browser is initialized and
 * credentials exist. The wrapper methods NavigateBrowser, StopBrowser, IsBrowserLoading and
 * CurrentBrowserAddress send each call to whichever engine _usingWebView2 selects, and a failing
 * WebView2 is swapped for CEF at runtime. Loading-state and load-error callbacks share the flags
 * _isBrowserActive, _browserLoadError, _changeScreen and _silentReauth, which decide when to show
 * the browser screen, report an error or close. A page reload timer re-navigates to the last
 * requested URL while a page is being loaded.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using static S2cErrorMessage.Types;
using DraroTix.MessageBoxes;
using CefSharp;
using CefSharp.WinForms;
using System.Web;
using DraroTix.Model;
using System.IO;

namespace DraroTix.Screens
{
    /// <summary>
    /// A screen that owns one embedded browser at a time. It always talks to the browser through
    /// the wrappers below, never to both engines at once.
    /// </summary>
    public class EmbBrowserScreen : Screen
    {
        /// <summary>
        /// The CEF browser control. It is only created when CEF is the engine, either chosen at
        /// start or reached through a WebView2 fallback.
        /// </summary>
        private ChromiumWebBrowser _browser = null;
        /// <summary>
        /// The WebView2 wrapper. It is non-null only while _usingWebView2 is true, and
        /// DisposeWebView2Browser clears both together.
        /// </summary>
        private WebView2AuthBrowser _webView2Browser = null;
        private bool _usingWebView2 = false;
        /// <summary>
        /// Static, so every instance of the screen logs through the same ConnectionManager switch.
        /// </summary>
        private static TraceSwitch _traceSwitchConnectionManager = new TraceSwitch("ConnectionManager", "ConnectionManager:");
        /// <summary>
        /// Static because Cef.Initialize must succeed only once per process. A later
        /// InitializeCefBrowser, for example after a WebView2 fallback, then skips the global setup
        /// and only builds a new browser control.
        /// </summary>
        private static bool _cefProcessInitialized = false;
        private bool _browserInitialized = false;
        /// <summary>
        /// A value set through the BrowserSetManualPop event. It is only forwarded to
        /// ConnectionManager when handleCustom switches browsers.
        /// </summary>
        private string _manualPop = null;
        /// <summary>
        /// Set when a navigation starts and cleared after the first completed load has switched to
        /// the browser screen, or when sign-in ends.
        /// </summary>
        private bool _changeScreen = false;
        /// <summary>
        /// True while the current navigation belongs to a background re-authentication that must
        /// stay invisible and must fail quietly.
        /// </summary>
        private bool _silentReauth = false;
        /// <summary>
        /// Owned by components, so disposing the screen also disposes the timer.
        /// </summary>
        System.Windows.Forms.Timer _pageReloadTimer;
        /// <summary>
        /// The last URL handed to BrowserNavigate. The reload timer reloads it, and it is passed on
        /// when switching browsers.
        /// </summary>
        private string _saveUrlForReload = null;
        /// <summary>
        /// True from a successful BrowserNavigate until CloseBrowser or BrowserCancelNavigation.
        /// Load errors and SetScreen requests are ignored while it is false.
        /// </summary>
        private bool _isBrowserActive = false;
        /// <summary>
        /// Set by handleCustom before it asks for a redirect. The next BrowserNavigate reads it to
        /// skip its about:blank pre-load and then clears it.
        /// </summary>
        private bool _redirected = false;
        /// <summary>
        /// When true, the registry's external-browser value beats the ext_browser flag in a
        /// redirect status.
        /// </summary>
        private bool _considerRegKeyDiagManualBrowserSelection = false;
        private bool _regKeyIasExternalBrowser = false;
        /// <summary>
        /// Set once by onCredentialUpdate. OnBrowserInitializedChanged checks it together with
        /// AccountsManager before it replays a cached URL.
        /// </summary>
        private bool _receivedCredentials = false;
        /// <summary>
        /// A navigate request held back because the browser or the credentials were not ready. It
        /// is cleared to empty once it has been replayed.
        /// </summary>
        private string _lastCachedUrl = null;
        /// <summary>
        /// Raised by a load-error handler and consumed by the next "loading finished" state, which
        /// then ends the sign-in.
        /// </summary>
        private bool _browserLoadError = false;
        /// <summary>
        /// Reported as the engine the user configured, next to the engine actually in use, so a
        /// fallback can be seen in the report.
        /// </summary>
        private uint _configuredAuthBrowserEngine = ConnectionManager.AuthBrowserEngineCef; // CEF until runtime preference is known
        private uint _authBrowserFallbackReason = ConnectionManager.AuthBrowserFallbackNone;
        /// <summary>
        /// When true, the next BrowserNavigate reports the browser as freshly opened even if it is
        /// already active. It is set after an engine is created and after a valid login.
        /// </summary>
        private bool _authBrowserDecisionPending = false;
        private System.ComponentModel.IContainer components = null;
        private DraroTix.Controls.GradientPanel gradientPanel1;
        private DraroTix.Controls.Buttons.CloseButton closeButton;

        /// <summary>
        /// The subscriptions and the timer exist before InitializeEmbeddedBrowser runs, so events
        /// raised during browser start-up already find their handlers.
        /// </summary>
        public EmbBrowserScreen()
        {
            InitializeComponent();

            EventManager.Instance.Subscribe(GuiEvents.BrowserNavigate, BrowserNavigate);
            EventManager.Instance.Subscribe(GuiEvents.BrowserSetManualPop, BrowserSetManualPop);
            EventManager.Instance.Subscribe(GuiEvents.BrowserCancelNavigation, BrowserCancelNavigation);
            EventManager.Instance.Subscribe(GuiEvents.BrowserExternal, BrowserExternal);
            EventManager.Instance.Subscribe(GuiEvents.BrowserClearCookies, DeleteCookies);
            EventManager.Instance.Subscribe(GuiEvents.BrowserRedirectUpdateRegVals, BrowserRedirectUpdateRegVals);
            EventManager.Instance.Subscribe(GuiEvents.CredentialUpdate, onCredentialUpdate);

            // Only created here. Its interval is set on each start, from the registry value.
            _pageReloadTimer = new System.Windows.Forms.Timer(components);
            _pageReloadTimer.Tick += onPageReloadTimerEvent;

            InitializeEmbeddedBrowser();
        }
        private void InitializeEmbeddedBrowser()
        {
            // WebView2 is considered only when the registry asks for it and does not ask for an
            // external browser. All other cases go straight to CEF with no fallback reason.
            if (!CytelioRegistry.Instance.IasUseExternalBrowser && CytelioRegistry.Instance.UseWebView2EmbeddedAuthBrowser)
            {
                // If the environment cannot be prepared, CEF is used with the init-failed reason.
                // If it can be prepared but the runtime is missing, CEF is used with the
                // runtime-unavailable reason. Only when both checks pass is WebView2 created.
                if (!WebView2Runtime.TryPrepareEnvironment(_traceSwitchConnectionManager, MethodBase.GetCurrentMethod().Name))
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name
                        + ": WebView2 environment is unsafe. Falling back to CEF");
                    InitializeCefBrowser(ConnectionManager.AuthBrowserFallbackInitFailed);
                }
                else if (WebView2Runtime.IsAvailable(_traceSwitchConnectionManager, MethodBase.GetCurrentMethod().Name))
                {
                    InitializeWebView2Browser();
                }
                else
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name
                        + ": WebView2 selected but runtime is unavailable. Falling back to CEF");
                    InitializeCefBrowser(ConnectionManager.AuthBrowserFallbackRuntimeUnavailable);
                }
                // Stops the WebView2 branch from also reaching the plain CEF call below.
                return;
            }

            InitializeCefBrowser(ConnectionManager.AuthBrowserFallbackNone);
        }

        private void InitializeCefBrowser(uint fallbackReason = ConnectionManager.AuthBrowserFallbackNone)
        {
            // Process-wide setup. If Cef.Initialize returns false, the flag stays false and the
            // next call tries again.
            if (!_cefProcessInitialized)
            {
                // The cache, the version marker and the browser log all live under the user's
                // local application data folder.
                string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraroTix");
                string cachePath = Path.Combine(appDataFolder, "Cache");

                // Runs before Cef.Initialize, because the cache folder has to be cleared before
                // CEF opens it.
                ValidateChromiumCache(cachePath);

                CefSettings settings = new CefSettings();
                settings.PersistSessionCookies = true;
                settings.LogSeverity = LogSeverity.Warning;
                // CEF starts its helper processes from this app's own executable instead of a
                // separate subprocess binary.
                settings.BrowserSubprocessPath = Process.GetCurrentProcess().MainModule.FileName;
                settings.CachePath = cachePath;
                settings.LogFile = Path.Combine(appDataFolder, "browser.log");

                // these 2 lines are required in order for the CefSharp.BidirectionalIPC messaging to function
                // CefSharp.BidirectionalIPC allows for a faster data delivery mechanism from the in memory cache to the emb. browser client 
                CefSharp.CefSharpSettings.ShutdownOnExit = true;
                CefSharp.CefSharpSettings.SubprocessExitIfParentProcessClosed = true;

                // Register a custom scheme handler
                settings.RegisterScheme(new CefCustomScheme
                {
                    SchemeName = "catoias",
                    SchemeHandlerFactory = new CytelioSchemeHandlerFactory(this)
                });

                // Register the same handler for the internal scheme
                settings.RegisterScheme(new CefCustomScheme
                {
                    SchemeName = "catoiasint",
                    SchemeHandlerFactory = new CytelioSchemeHandlerFactory(this)
                });

                // GPU use and WebGL are turned off for the whole process. The browser-level
                // setting below turns WebGL off again for this one control.
                settings.CefCommandLineArgs.Add("disable-gpu", "1");
                settings.CefCommandLineArgs.Add("disable-gpu-vsync", "1");
                settings.CefCommandLineArgs.Add("disable-webgl", "1");
                settings.CefCommandLineArgs.Add("do-not-de-elevate");

                // The result becomes the "initialized" flag, so a failed start is not treated as
                // done.
                _cefProcessInitialized = Cef.Initialize(settings);
            }

            _usingWebView2 = false;
            _browserInitialized = false;
            // Taken from the registry, not from the engine in use. After a WebView2 fallback this
            // reports WebView2 as configured while CEF actually runs.
            _configuredAuthBrowserEngine = CytelioRegistry.Instance.UseWebView2EmbeddedAuthBrowser ? ConnectionManager.AuthBrowserEngineWebView2 : ConnectionManager.AuthBrowserEngineCef;
            _authBrowserFallbackReason = fallbackReason;
            // Makes the next BrowserNavigate report a freshly opened browser, because a new
            // control has just been built.
            _authBrowserDecisionPending = true;
            // The fourth argument, the one BrowserNavigate fills with its "opened fresh" value, is
            // false here, since no page has been opened yet.
            ConnectionManager.Instance.reportAuthBrowser(ConnectionManager.AuthBrowserEngineCef, _configuredAuthBrowserEngine, fallbackReason, false, true);
            // Starts on a blank page. A real URL only loads after initialization, through the
            // cached-URL replay or a later BrowserNavigate.
            _browser = new ChromiumWebBrowser("about:blank");
            _browser.BrowserSettings.DefaultEncoding = "UTF-8";
            _browser.BrowserSettings.WebGl = CefState.Disabled;
            _browser.MenuHandler = new CEFContextMenuHandler();
            // Placed below the top 20 pixels of the 450x650 screen: 20 + 630 = 650. That keeps the
            // strip where the close button sits at (430, 7) clear.
            _browser.Location = new System.Drawing.Point(0, 20);
            _browser.Size = new System.Drawing.Size(450, 630);
            _browser.LoadingStateChanged += Browser_LoadingStateChanged;
            _browser.IsBrowserInitializedChanged += Browser_IsInitializedChanged;
            _browser.LoadError += Browser_LoadError;
            _browser.RequestHandler = new CEFRequestHandler();
            _browser.Dock = DockStyle.Bottom;
            _browser.Visible = true;
            Controls.Add(_browser);
        }

        /// <summary>
        /// Mirrors the CEF setup. Initialization runs asynchronously, and its outcome arrives
        /// through InitializedChanged or InitializationFailed.
        /// </summary>
        private void InitializeWebView2Browser()
        {
            _usingWebView2 = true;
            _browserInitialized = false;
            _configuredAuthBrowserEngine = ConnectionManager.AuthBrowserEngineWebView2;
            _authBrowserFallbackReason = ConnectionManager.AuthBrowserFallbackNone;
            _authBrowserDecisionPending = true;
            ConnectionManager.Instance.reportAuthBrowser(ConnectionManager.AuthBrowserEngineWebView2, ConnectionManager.AuthBrowserEngineWebView2, ConnectionManager.AuthBrowserFallbackNone, false, true);
            _webView2Browser = new WebView2AuthBrowser
            {
                CustomSchemeHandler = handleCustom
            };
            _webView2Browser.InitializedChanged += WebView2Browser_InitializedChanged;
            _webView2Browser.InitializationFailed += WebView2Browser_InitializationFailed;
            _webView2Browser.ProcessFailed += WebView2Browser_ProcessFailed;
            _webView2Browser.LoadingStateChanged += WebView2Browser_LoadingStateChanged;
            _webView2Browser.LoadError += WebView2Browser_LoadError;
            Controls.Add(_webView2Browser.Control);
            // Not awaited. Any failure comes back as an event and triggers FallbackToCef.
            _webView2Browser.InitializeAsync();
        }

        /// <summary>
        /// Each wrapper below checks the engine flag and uses null-conditional calls, so calling it
        /// with no browser created does nothing. IsBrowserLoading then answers false and
        /// CurrentBrowserAddress returns an empty string.
        /// </summary>
        private void NavigateBrowser(string url)
        {
            if (_usingWebView2)
            {
                _webView2Browser?.Navigate(url);
                return;
            }

            _browser?.Load(url);
        }

        private void StopBrowser()
        {
            if (_usingWebView2)
            {
                _webView2Browser?.Stop();
                return;
            }

            _browser?.Stop();
        }

        private bool IsBrowserLoading()
        {
            if (_usingWebView2)
            {
                return _webView2Browser?.IsLoading ?? false;
            }

            return _browser?.IsLoading ?? false;
        }

        private string CurrentBrowserAddress()
        {
            if (_usingWebView2)
            {
                return _webView2Browser?.Address ?? string.Empty;
            }

            return _browser?.Address ?? string.Empty;
        }

        private void WebView2Browser_InitializedChanged(object sender, EventArgs e)
        {
            // Counts as initialized only when the wrapper exists and reports true. A missing
            // wrapper counts as uninitialized.
            OnBrowserInitializedChanged(_webView2Browser?.IsInitialized == true, "WebView2");
        }

        private void WebView2Browser_InitializationFailed(object sender, EventArgs e)
        {
            // Both WebView2 failure events lead to the same runtime switch to CEF and differ only
            // in the fallback reason that is reported.
            FallbackToCef("WebView2 initialization failed", ConnectionManager.AuthBrowserFallbackInitFailed);
        }

        private void WebView2Browser_ProcessFailed(object sender, EventArgs e)
        {
            FallbackToCef("WebView2 process failed", ConnectionManager.AuthBrowserFallbackProcessFailed);
        }

        private void WebView2Browser_LoadingStateChanged(object sender, WebView2AuthNavigationStateChangedEventArgs e)
        {
            HandleBrowserLoadingStateChanged(e.IsLoading);
        }

        private void WebView2Browser_LoadError(object sender, WebView2AuthLoadErrorEventArgs e)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": " +
                    string.Format("WebView2 load error: {0} Main frame? {1}, for URL: {2}", e.ErrorText, e.IsMainFrame, RegexUtilities.CensorUrl(e.FailedUrl)));

            // The same policy as the CEF handler. Only an error that ShouldAbort accepts, given
            // whether it came from the main frame and the registry switch for sub-frame errors,
            // marks the sign-in as failed.
            if (_isBrowserActive)
            {
                if (AuthBrowserLoadErrorPolicy.ShouldAbort(e.IsMainFrame, CytelioRegistry.Instance.BrowserSubFrameErrorAbort()))
                {
                    _browserLoadError = true;
                }
                else
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": WebView2 load error in sub-frame: " + e.ErrorText);
                }
            }
            else
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": Browser NOT ACTIVE!!! getting WebView2 error: " + e.ErrorText + " for URL: " + RegexUtilities.CensorUrl(e.FailedUrl));
            }
        }

        private void FallbackToCef(string reason, uint fallbackReason)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": " +
                reason + ". Falling back to CEF");
            // If the switch happens mid-sign-in, the URL in progress is kept as the cached URL, so
            // the new CEF browser replays it once it is initialized. An already cached URL is not
            // overwritten.
            if (_isBrowserActive && string.IsNullOrEmpty(_lastCachedUrl))
            {
                _lastCachedUrl = _saveUrlForReload;
            }
            // The old control has to be removed before InitializeCefBrowser adds the CEF control,
            // so the two never sit on the screen together.
            DisposeWebView2Browser();
            InitializeCefBrowser(fallbackReason);
        }

        private void DisposeWebView2Browser()
        {
            if (_webView2Browser == null)
            {
                return;
            }

            // Unhooked before Dispose, so late events from the dying control cannot reach this
            // screen or start a second fallback.
            _webView2Browser.InitializedChanged -= WebView2Browser_InitializedChanged;
            _webView2Browser.InitializationFailed -= WebView2Browser_InitializationFailed;
            _webView2Browser.ProcessFailed -= WebView2Browser_ProcessFailed;
            _webView2Browser.LoadingStateChanged -= WebView2Browser_LoadingStateChanged;
            _webView2Browser.LoadError -= WebView2Browser_LoadError;
            Controls.Remove(_webView2Browser.Control);
            _webView2Browser.Dispose();
            _webView2Browser = null;
            _usingWebView2 = false;
            _browserInitialized = false;
        }

        /// <summary>
        /// Shared by both engines. The engine name only appears in the log line.
        /// </summary>
        private void OnBrowserInitializedChanged(bool initialized, string browserName)
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                $"{MethodBase.GetCurrentMethod().Name}: {browserName} init state changed from {_browserInitialized} -> {initialized}");

            _browserInitialized = initialized;
            // A transition to "not initialized" only records the state.
            if (!_browserInitialized)
            {
                return;
            }

            if (!string.IsNullOrEmpty(_lastCachedUrl))
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Re-navigating to cached url: " + RegexUtilities.CensorUrl(_lastCachedUrl));
                // The replay needs credentials as well as an initialized browser. Without them the
                // URL stays cached until onCredentialUpdate replays it, and that handler is
                // unsubscribed here because this path already does the replay.
                if (_receivedCredentials || AccountsManager.Instance.ReceivedCredentialsFromService)
                {
                    EventManager.Instance.UnSubscribe(GuiEvents.CredentialUpdate, onCredentialUpdate);
                    // Sent through EventManager instead of being called directly, so it goes
                    // through BrowserNavigate's usual checks and bookkeeping.
                    EventManager.Instance.publish(GuiEvents.BrowserNavigate, _lastCachedUrl);
                    _lastCachedUrl = string.Empty;
                }
            }
            else
            {
                // With nothing to replay, an initialized browser moves the app to the splash
                // screen.
                EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Splash);
            }
        }

        private void HandleBrowserLoadingStateChanged(bool isLoading)
        {
            // Browser callbacks can arrive off the UI thread. This re-enters on the UI thread
            // before it touches the timer, the events or any controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => HandleBrowserLoadingStateChanged(isLoading)));
                return;
            }

            if (isLoading)
            {
                // A new load while a sign-in is active restarts the reload countdown, so the timer
                // measures each navigation and not the whole sign-in.
                if (_isBrowserActive)
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                    MethodBase.GetCurrentMethod().Name + ": Emb. browser navigating to url " + RegexUtilities.CensorUrl(CurrentBrowserAddress()));
                    startPageReloadTimer();
                }
            }
            else
            {
                // A load error flagged during this navigation is only acted on once loading stops.
                // Both branches end in CloseBrowser.
                if (_browserLoadError)
                {
                    _browserLoadError = false;
                    _changeScreen = false;
                    // silent background reauth failure: don't alarm the user with an
                    // error popup — fall back to the session expiry notifications
                    if (_silentReauth)
                    {
                        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                        MethodBase.GetCurrentMethod().Name + ": silent browser reauth load error, falling back to session expiry notifications");
                        _silentReauth = false;
                        EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, null);
                        ConnectionManager.Instance.CancelEarlyBrowserReauth();
                    }
                    else
                    {
                        string textStr = "Connection error. Make sure you are connected to the Internet and try again";
                        // Example: in always-on mode the user sees the base text followed by ".
                        // Contact your admin for additional support".
                        if (AccountsManager.Instance.AlwaysOnMode)
                        {
                            textStr += ". Contact your admin for additional support";
                        }
                        EventManager.Instance.publish(GuiEvents.Show_ErrorMessage, new MessageBoxData
                        {
                            text = textStr,
                            caption = "Error",
                        });
                    }
                    CloseBrowser();
                }
                else
                {
                    // Only the first finished load of a navigation shows the browser screen,
                    // because the flag is cleared right after.
                    if (_changeScreen)
                    {
                        EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Browser);
                        _changeScreen = false;
                        // From now on a request for any other screen is routed to SetScreen, which
                        // closes the browser. CloseBrowser and handleCustom remove this
                        // subscription again.
                        EventManager.Instance.Subscribe(GuiEvents.SetScreen, SetScreen);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the CEF cache when the Chromium version differs from the one recorded in
        /// ChromiumVersion.txt, or when no record exists yet.
        /// </summary>
        private void ValidateChromiumCache(string cachePath)
        {
            try
            {
                string appDataFolder = Directory.GetParent(cachePath).FullName;
                if (!Directory.Exists(appDataFolder))
                {
                    Directory.CreateDirectory(appDataFolder);
                }

                // Get current Chromium version
                Model.Version currentVersion = new Model.Version(Cef.ChromiumVersion);
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + ": Current Chromium version: " + currentVersion.ToString());

                // Read saved version from file
                string versionFile = Path.Combine(appDataFolder, "ChromiumVersion.txt");
                Model.Version savedVersion = null;

                // A missing file leaves savedVersion null, which counts as a changed version.
                if (File.Exists(versionFile))
                {
                    savedVersion = new Model.Version(File.ReadAllText(versionFile));
                }

                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + ": Saved Chromium version: " + (savedVersion != null ? savedVersion.ToString() : "not found"));

                // Check if version changed
                if (savedVersion == null || !savedVersion.Equals(currentVersion))
                {
                    // Version changed or first run - delete cache
                    if (Directory.Exists(cachePath))
                    {
                        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Chromium version changed - deleting cache folder: " + cachePath);
                        // Deletes recursively. If this throws, the version file is not rewritten,
                        // so the next start tries the deletion again.
                        Directory.Delete(cachePath, true);
                    }

                    // Save new version to file
                    File.WriteAllText(versionFile, currentVersion.ToString());
                }
            }
            catch (Exception exception)
            {
                // Any failure is only logged, and CEF start-up goes on with the cache as it is.
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + ": Exception: " + exception.ToString());
            }
        }

        /// <summary>
        /// Subscribed only while the browser screen is shown, and it only acts while a sign-in is
        /// active.
        /// </summary>
        private void SetScreen(Object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetScreen(obj)));
                return;
            }

            try
            {
                if (_isBrowserActive)
                {
                    // A payload that is not a MainParts value makes this cast throw. The catch
                    // below logs that case.
                    MainParts requestedScreen = (MainParts)obj;
                    switch (requestedScreen)
                    {
                        case MainParts.Screen_ConnectConditional:
                            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                $"{MethodBase.GetCurrentMethod().Name}: SetScreen({requestedScreen}) - keeping authentication browser open");
                            break;

                        // The screen's own request, published when a load finishes, must not close
                        // it.
                        case MainParts.Screen_Browser:
                            break;

                        default:
                            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                $"{MethodBase.GetCurrentMethod().Name}: SetScreen({requestedScreen}) - closing authentication browser");
                            CloseBrowser();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                                $"{MethodBase.GetCurrentMethod().Name}: SetScreen threw exception: {exception}");
            }
        }

        /// <summary>
        /// Ends a sign-in from any cause: an error, the close button, or a request for another
        /// screen. _isBrowserActive is cleared and the SetScreen subscription removed before
        /// Screen_Connect is published, so that request does not come back into SetScreen.
        /// </summary>
        private void CloseBrowser()
        {
            _isBrowserActive = false;
            _redirected = false;
            stopPageReloadTimer();
            StopBrowser();
            EventManager.Instance.UnSubscribe(GuiEvents.SetScreen, SetScreen);
            // Unlike BrowserCancelNavigation, which sends false, this cancellation sends true.
            EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, true);
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        /// <summary>
        /// Both arguments must be booleans, or the casts throw. The stored values are read only by
        /// handleCustom when a redirect arrives.
        /// </summary>
        private void BrowserRedirectUpdateRegVals(object browserManualSelection, object useExternalBrowser)
        {
            _considerRegKeyDiagManualBrowserSelection = (bool)browserManualSelection;
            _regKeyIasExternalBrowser = (bool)useExternalBrowser;
        }

        /// <summary>
        /// With WebView2 its own cookie store is cleared. Otherwise CEF's global cookie manager is
        /// used, which may not exist yet.
        /// </summary>
        public void DeleteCookies(object dummy)
        {
            if (_usingWebView2)
            {
                _webView2Browser?.DeleteCookies();
                return;
            }

            ICookieManager cookieManager = Cef.GetGlobalCookieManager();
            if (cookieManager == null)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, "Cannot delete cookies, CookieManager is null");
                return;
            }

            bool res = cookieManager.DeleteCookies("", "");
            // The result is only logged and not returned to the caller.
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info, $"DeleteCookies() result: {res}");
        }

        private void BrowserNavigate(object obj)
        {
            // if a BrowserNavigate event arrives before the browser is initialized or before credentials were received,
            // cache the request and navigate once that happens - see OnBrowserInitializedChanged and onCredentialUpdate
            if (string.IsNullOrEmpty(obj as string))
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": URL is null or empty");
                return;
            }

            // Caching keeps only the latest request, so a second early URL replaces the first.
            if (!_browserInitialized || !AccountsManager.Instance.ReceivedCredentialsFromService)
            {
                _lastCachedUrl =  obj as string;
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                MethodBase.GetCurrentMethod().Name + ": Browser navigate request received but " + (_browserInitialized ? "no credentials." : "browser is not initialized.") + " URL cached: " + RegexUtilities.CensorUrl(_lastCachedUrl));
                return;
            }

            // Example: the first navigate of a sign-in has _isBrowserActive false, so it counts as
            // fresh. A redirect navigate while active, with no pending decision, counts as not
            // fresh. After a fallback or a valid login, the pending flag makes it fresh again.
            bool browserOpenedFresh = !_isBrowserActive || _authBrowserDecisionPending;
            _isBrowserActive = true;
            _authBrowserDecisionPending = false;
            ConnectionManager.Instance.reportAuthBrowser(
                _usingWebView2 ? ConnectionManager.AuthBrowserEngineWebView2 : ConnectionManager.AuthBrowserEngineCef,
                _configuredAuthBrowserEngine,
                _authBrowserFallbackReason,
                browserOpenedFresh,
                true);

            // a silent background reauth never changes screens: the user must not
            // see the browser, and the status window must stay visible
            _silentReauth = ConnectionManager.Instance.EarlyBrowserReauthInProgress;
            // Ordinary sign-ins switch to the browser screen once the first load finishes. A
            // silent reauth never does.
            _changeScreen = !_silentReauth;
            // A leftover error from an earlier navigation must not end this one.
            _browserLoadError = false;
            // CEF first loads a blank page to clear the previous one. This is skipped for a
            // redirect requested by handleCustom, and always for WebView2.
            if (!_redirected && !_usingWebView2)
            {
                NavigateBrowser("about:blank");
            }
            _redirected = false;
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Opening Emb. Browser url " + RegexUtilities.CensorUrl(obj as string));
            // Saved and the timer started before navigating, so a navigation that hangs right away
            // is still reloaded.
            _saveUrlForReload = obj as string;
            startPageReloadTimer();
            try
            {
                // Any exception is logged only. The sign-in stays active and the reload timer
                // keeps retrying.
                NavigateBrowser(obj as string);
            }
            catch (Exception exception)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                                MethodBase.GetCurrentMethod().Name + ": Exception " + exception.ToString() + " when trying to open emb. Browser url " + RegexUtilities.CensorUrl(obj as string));
            }
        }

        private void BrowserSetManualPop(object obj)
        {
            _manualPop = obj as string;
        }

        /// <summary>
        /// Takes a URL string from an event and runs it through handleCustom, so its query
        /// parameters are handled like a custom-scheme callback. A null or malformed string throws
        /// from the Uri constructor and is logged.
        /// </summary>
        private void BrowserExternal(object obj)
        {
            try
            {
                var uri = new Uri(obj as string);
                handleCustom(uri);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                    MethodBase.GetCurrentMethod().Name + ": Handling external browser url threw exception: " + ex.ToString());
            }
        }

        private void Browser_IsInitializedChanged(object sender, EventArgs e)
        {
            // Reads the flag from the CEF control itself, the one this handler is attached to.
            OnBrowserInitializedChanged(_browser.IsBrowserInitialized, "CEF");
        }

        private void Browser_LoadError(object sender, LoadErrorEventArgs e)
        {
            // Stays true if the frame lookup below throws, so an error that cannot be attributed
            // is treated as a main-frame error.
            bool isMainFrameError = true;
            try
            {
                var browser = (ChromiumWebBrowser)sender;
                var mainFrame = browser.GetMainFrame();
                // An error is counted as main-frame only when the failed URL equals the main
                // frame's current URL.
                isMainFrameError = e.FailedUrl == mainFrame.Url;
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": " +
                    string.Format("Browser load error: {0} code: {1} Main frame? {2}, for URL: {3}, main frame URL: {4}", e.ErrorText, e.ErrorCode, e.FailedUrl == mainFrame.Url, RegexUtilities.CensorUrl(e.FailedUrl), RegexUtilities.CensorUrl(mainFrame.Url)));
            }
            catch (Exception exc)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Exception " + exc.ToString() + " when processing LoadError event");
            }

            if (_isBrowserActive)
            {
                if (AuthBrowserLoadErrorPolicy.ShouldAbort(isMainFrameError, CytelioRegistry.Instance.BrowserSubFrameErrorAbort()))
                {
                    // An aborted navigation (BrowserNavigate aborts its own about:blank load) is
                    // reported as an error. It must not end the sign-in.
                    _browserLoadError = e.ErrorCode != CefErrorCode.Aborted;
                }
                else
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": " +
                    string.Format("Browser load error in sub-frame: {0} code: {1}", e.ErrorText, e.ErrorCode));
                }
            }
            else
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning, string.Format("{0}: Browser NOT ACTIVE!!! getting error: {1} code: {2} for URL: {3}",
                    MethodBase.GetCurrentMethod().Name, e.ErrorText, e.ErrorCode, RegexUtilities.CensorUrl(e.FailedUrl)));
            }
        }

        /// <summary>
        /// Runs on the main form's thread, because the cached URL and the flags are also used by
        /// UI-thread handlers.
        /// </summary>
        private void onCredentialUpdate(object o)
        {
            DraroTix.Model.WinFormsUtils.InvokeIfRequired(
                PrinoRixMainForm.Instance,
                new MethodInvoker(delegate ()
                {
                    _receivedCredentials = true;
                    // Unsubscribes itself, so only the first credential update is acted on.
                    EventManager.Instance.UnSubscribe(GuiEvents.CredentialUpdate, onCredentialUpdate);
                    // If the browser is not ready yet, the URL stays cached and
                    // OnBrowserInitializedChanged replays it, seeing _receivedCredentials set.
                    if (!string.IsNullOrEmpty(_lastCachedUrl) && _browserInitialized)
                    {
                        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Re-navigating to cached url: " + RegexUtilities.CensorUrl(_lastCachedUrl));
                        EventManager.Instance.publish(GuiEvents.BrowserNavigate, _lastCachedUrl);
                        _lastCachedUrl = string.Empty;
                    }
                }));
        }

        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            HandleBrowserLoadingStateChanged(e.IsLoading);
        }

        /// <summary>
        /// Handles the callback that ends a sign-in page, whether from CEF's scheme handlers,
        /// WebView2's CustomSchemeHandler or BrowserExternal. It returns true when the sign-in
        /// succeeded or was handed to another browser, and false when it failed.
        /// </summary>
        public bool handleCustom(Uri url)
        {
            UTLoginStatus loginStatus = null;

            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                MethodBase.GetCurrentMethod().Name + ": opening custom scheme url: " + RegexUtilities.CensorUrl(url.ToString()));

            // The page has answered, so the reload countdown must not reload it again.
            stopPageReloadTimer();

            // The silent flag is captured and then cleared. It is put back only when a silent
            // redirect continues in the embedded browser.
            bool isSilentReauth = _silentReauth;
            // Prevents a load that finishes later from switching back to the browser screen.
            _changeScreen = false;
            _silentReauth = false;
            // the user's re-authentication is resolving (success / external /
            // redirect): a pending silent-reauth load error must not abort it
            if (isSilentReauth)
            {
                _browserLoadError = false;
                ConnectionManager.Instance.StopEarlyReauthTimeout();
            }
            // Removed before Screen_Connect is published, so that request does not reach SetScreen
            // and close the browser.
            EventManager.Instance.UnSubscribe(GuiEvents.SetScreen, SetScreen);
            // a silent background reauth keeps the status window visible so the
            // tunnel / dashboard state is untouched while the user re-authenticates
            if (!isSilentReauth)
            {
                EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }

            string resultJsonStr = string.Empty, queryString = url.Query;
            NameValueCollection collection = HttpUtility.ParseQueryString(queryString);
            // An external_browser parameter takes priority over any status, and its value is
            // handed to ConnectionManager as the URL to open.
            if (collection.AllKeys.Contains("external_browser"))
            {
                string urlStr = collection["external_browser"];
                ConnectionManager.Instance.switchToExternalBrowser(urlStr, _manualPop, _saveUrlForReload);
                return true;
            }
            try
            {
                // A missing status parameter passes null to the JSON parser. Any parser exception
                // lands in the catch, where a silent reauth cancels quietly and a visible sign-in
                // is reported as cancelled.
                resultJsonStr = collection["status"];
                loginStatus = UTLoginStatus.fromJson(resultJsonStr);
            }
            catch (Exception exc)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                                MethodBase.GetCurrentMethod().Name + ": Exception " + exc.ToString() + " when parsing UT login JSON: " + resultJsonStr);
                if (isSilentReauth)
                {
                    ConnectionManager.Instance.CancelEarlyBrowserReauth();
                    return false;
                }
                EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, null);
                return false;
            }

            if (loginStatus != null && loginStatus.isValid())
            {
                ConnectionManager.Instance.EarlyBrowserReauthInProgress = false;
                // The next browser opening is reported as fresh once the session is established.
                _authBrowserDecisionPending = true;
                EventManager.Instance.publish(GuiEvents.SignIn_UTDone, resultJsonStr);
                return true;
            }
            else
            {
                bool resultIasExtBrowser;
                // An invalid status that carries a location is a redirect. One without a location
                // is a final error.
                if (!string.IsNullOrEmpty(loginStatus.location))
                {
                    _redirected = true;
                    // The registry value is the default when the status carries no ext_browser.
                    // Example: manual selection off, registry true, ext_browser false gives false,
                    // so the embedded browser follows. With manual selection on, the same inputs
                    // give true.
                    resultIasExtBrowser = _regKeyIasExternalBrowser;
                    if (loginStatus.ext_browser != null)
                    {
                        // user's most recent env diag manual browser selection overrides the admin's -noIasBrowserPopup value
                        resultIasExtBrowser = _considerRegKeyDiagManualBrowserSelection ? _regKeyIasExternalBrowser :
                                                                                       (bool)loginStatus.ext_browser;
                    }

                    // silent background reauth needs an embedded browser to follow
                    // the redirect automatically: if the server wants an external
                    // browser, fall back to the session expiry notifications
                    if (isSilentReauth && resultIasExtBrowser)
                    {
                        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                        MethodBase.GetCurrentMethod().Name + ": silent reauth redirect requires external browser, falling back to session expiry notifications");
                        ConnectionManager.Instance.CancelEarlyBrowserReauth();
                        return false;
                    }

                    // Puts the silent flags back, so the BrowserNavigate that follows the redirect
                    // reads EarlyBrowserReauthInProgress and stays invisible.
                    if (isSilentReauth)
                    {
                        _silentReauth = true;
                        ConnectionManager.Instance.EarlyBrowserReauthInProgress = true;
                    }

                    string targetBrowser = resultIasExtBrowser ? "Ext." : "Emb.";
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                    MethodBase.GetCurrentMethod().Name + ": Redirect URL from Emb. browser to " +
                                    targetBrowser + " browser. URL: " + RegexUtilities.CensorUrl(loginStatus.location));
                    // The computed choice is passed twice, once for each of the two browser-choice
                    // parameters.
                    ConnectionManager.Instance.switchBrowser(loginStatus.location, _manualPop, _saveUrlForReload, resultIasExtBrowser, resultIasExtBrowser);
                    return true;
                }
                else 
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning,
                        MethodBase.GetCurrentMethod().Name + ": Error: " + loginStatus.error_description);
                    if (isSilentReauth)
                    {
                        Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                        MethodBase.GetCurrentMethod().Name + ": silent reauth failed (" + loginStatus.error_description + "), falling back to session expiry notifications");
                        ConnectionManager.Instance.CancelEarlyBrowserReauth();
                        return false;
                    }
                    // A visible failure is published as cancelled with the whole status before the
                    // code-specific notification.
                    EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, loginStatus);
                    // Each known result code maps to an error code and decides whether
                    // error_description is shown. Codes 15, 17, 20, 21, 23, 19 and 2 pass the
                    // description on; the others send an empty text.
                    switch (loginStatus.vpn_reg_result)
                    {
                        case "3":
                            // device revoked error
                            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning,
                                MethodBase.GetCurrentMethod().Name + ": Received status DEVICE REVOKED !!!");
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.RegAccessDenied, "");
                            break;
                        case "5":
                            // step up authentication is not valid anymore
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        case "7":
                            // user has been disabled
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        case "15":
                            // have error message from the IdP
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, loginStatus.error_description);
                            break;
                        case "17":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, loginStatus.error_description);
                            break;
                        case "18":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        case "21":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, loginStatus.error_description);
                            break;
                        case "23":
                        case "20":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, loginStatus.error_description);
                            break;
                        case "24":
                        case "22":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        case "38":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        case "19":
                        case "2":
                            // Not autherized
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.RegAccessDenied, loginStatus.error_description);
                            break;
                        case "37":
                            ConnectionManager.Instance.NotificationMessageErrorMessage(Code.ErrUnknown, "");
                            break;
                        default:
                            // Unlisted codes: a number up to 48 maps to RegAccessDenied, and a
                            // larger number or a non-numeric value stays ErrUnknown. Examples:
                            // "30" gives RegAccessDenied, "50" gives ErrUnknown, "abc" gives
                            // ErrUnknown.
                            Code internalErrorCode = Code.ErrUnknown;
                            if (int.TryParse(loginStatus.vpn_reg_result, out int val))
                            {
                                if (val > 48 /* additional known error code from DNA */)
                                {
                                    internalErrorCode = Code.ErrUnknown;
                                }
                                else
                                {
                                    internalErrorCode = Code.RegAccessDenied;
                                }
                            }
                            ConnectionManager.Instance.NotificationMessageErrorMessage(internalErrorCode, "");
                            break;
                    }
                }
            }

            // Reached only after a final error, which was reported above.
            return false;
        }

        private void onCloseButtonClick(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Info, "Embedded Browser: Close button clicked");
            // Closing by hand takes the same path as a load error, so the sign-in is cancelled
            // with true.
            CloseBrowser();
        }

        /// <summary>
        /// Stops the timer first so that any restart begins a full new interval. A timeout of zero
        /// or less in the registry leaves reloading off.
        /// </summary>
        private void startPageReloadTimer()
        {
            int timeoutSec = CytelioRegistry.Instance.PageReloadTimeoutSeconds;
            _pageReloadTimer.Stop();
            if (timeoutSec > 0)
            {
                // Seconds converted to milliseconds. Example: a 30-second setting gives an
                // interval of 30000.
                _pageReloadTimer.Interval = timeoutSec * 1000;
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                                $"{MethodBase.GetCurrentMethod().Name}: Starting Page reload Timer (timeout {timeoutSec} seconds)");
                _pageReloadTimer.Start();
            }
        }

        private void stopPageReloadTimer()
        {
            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Stopping Page reload Timer");
            _pageReloadTimer.Stop();
        }

        private void onPageReloadTimerEvent(object sender, EventArgs e)
        {
            // Restarted first, so reloads keep happening every interval until some path stops the
            // timer.
            startPageReloadTimer();

            Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Warning,
                            MethodBase.GetCurrentMethod().Name + ": Page reload Timer timeout ! Emb. browser reloading url: " + RegexUtilities.CensorUrl(_saveUrlForReload));
            try
            {
                // cancel existing navigation (no harm if content loading is already completed)
                if (IsBrowserLoading())
                {
                    StopBrowser();
                }
                // Reloads the saved URL directly instead of publishing BrowserNavigate, so the
                // flags and the about:blank pre-load are left untouched.
                NavigateBrowser(_saveUrlForReload);
            }
            catch (Exception exception)
            {
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                MethodBase.GetCurrentMethod().Name + ": Exception " + exception.ToString() + " while trying emb. browser trying to reload url: " + RegexUtilities.CensorUrl(_saveUrlForReload));
            }
        }

        /// <summary>
        /// Does nothing unless a sign-in is active. Unlike CloseBrowser, it publishes
        /// SignIn_UTCancel with false, and asks for Screen_Connect only while the screen is
        /// attached to a parent.
        /// </summary>
        private void BrowserCancelNavigation(object obj)
        {
            if (_isBrowserActive)
            {
                _isBrowserActive = false;
                _redirected = false ;
                // Cleared so that a load ending after the cancel does not show the browser screen.
                _changeScreen = false;
                Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": Canceling navigation");
                stopPageReloadTimer();
                try
                {
                    // Unlike CloseBrowser, a failure to stop the browser is caught here, so the
                    // cancel events below are still published.
                    StopBrowser();
                }
                catch (Exception exception)
                {
                    Log.WriteLineEx(_traceSwitchConnectionManager, TraceLevel.Error,
                    MethodBase.GetCurrentMethod().Name + ": Exception " + exception.ToString() + " while trying to stop emb. browser content loading");
                }
                EventManager.Instance.UnSubscribe(GuiEvents.SetScreen, SetScreen);
                if (Parent != null)
                {
                    EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
                }
                EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, false);
            }
        }

        /// <summary>
        /// Disposes the components container, including the reload timer. The browser controls in
        /// Controls are disposed as child controls by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 450x650 layout with the close button at the top right. The browser
        /// control is added later by the engine setup methods, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmbBrowserScreen));
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.closeButton = new DraroTix.Controls.Buttons.CloseButton();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.Location = new System.Drawing.Point(430, 7);
            this.closeButton.Margin = new System.Windows.Forms.Padding(5);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(15, 14);
            this.closeButton.TabIndex = 2;
            this.closeButton.Click += new System.EventHandler(this.onCloseButtonClick);
            // 
            // EmbBrowserScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "EmbBrowserForm";
            this.Size = new System.Drawing.Size(450, 650);
            this.ResumeLayout(false);
        }
    }
}
