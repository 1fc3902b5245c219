/*
 * Runs one shared localhost HTTP listener that receives the browser redirect at the end of a
 * sign-in. startHttpListener binds to the first free port counting up from 49152 and arms one
 * asynchronous accept. httpListenerCallback reads the "status" query parameter as JSON, writes an
 * HTML page chosen from it, stops the listener, then publishes a GUI event (redirect,
 * external-browser URL or cancel), on the main form's thread when it can. _syncObj guards the
 * current listener reference, so a completion from a listener that a newer start replaced is
 * ignored. Cancel requests and browser-choice settings arrive through EventManager subscriptions.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using Newtonsoft.Json;
using System.Text;
using System.Web;
using System.IO;
using System.Windows.Forms;

namespace DraroTix.Model
{
    public class CytelioHttpListener
    {
        /// <summary>
        /// Shared instance; each instance made adds its own event subscriptions in the constructor.
        /// </summary>
        public static CytelioHttpListener Instance { get; } = new CytelioHttpListener();

        private bool _expired = false;
        /// <summary>
        /// Set under the lock by cancelHttpListener and cleared by startHttpListener; a request
        /// that arrives while set gets the cancelled page.
        /// </summary>
        private bool _canceled = false;

        private System.Net.HttpListener _listener;
        /// <summary>
        /// Raised by one after each bind failure and never reset, so the next start first tries the
        /// last port that bound.
        /// </summary>
        internal int LocalPort { get; private set; } = 49152;

        public static TraceSwitch m_TraceSwitchCytelioHttpListener = new TraceSwitch("CytelioHttpListener", "", "Verbose");

        /// <summary>
        /// HTML body written by the callback; setHtmlMessageResponse overwrites it on each call.
        /// </summary>
        private string _responseMessage = string.Empty;

        /// <summary>
        /// Prefix of the most recent listener; the callback prepends it to the raw URL to form the
        /// URI it publishes.
        /// </summary>
        private string _urlPrefix = string.Empty;

        /// <summary>
        /// Guards replacement of _listener, the callback's stale-listener checks and closing;
        /// Monitor locks are reentrant, so nested locking of it from the same thread is allowed.
        /// </summary>
        private object _syncObj = new object();

        /// <summary>
        /// When true, the registry choice overrides the ext_browser value sent in the login status.
        /// </summary>
        private bool _considerRegKeyDiagManualBrowserSelection = false;
        /// <summary>
        /// Default for whether the redirect opens in an external browser.
        /// </summary>
        private bool _regKeyIasExternalBrowser = true;

        /// <summary>
        /// When true, the callback logs extra progress steps.
        /// </summary>
        private bool SSO_Test = true;

        const string MessageExpiredTimeout = "1";
        const string CloseTimeout = "1";

        const string Something_went_wrong = "Something went wrong. You can retry or contact our support";

        const string Session_expired = "Session expired.";
        const string Session_canceled = "Session cancelled.";

        public CytelioHttpListener()
        {
            Log.WriteLine(MethodBase.GetCurrentMethod().Name);
            // A cancel event closes the current listener through cancelHttpListener.
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTCancel, o => cancel(o));
            EventManager.Instance.Subscribe(GuiEvents.BrowserRedirectUpdateRegVals, BrowserRedirectUpdateRegVals);
        }

        /// <summary>
        /// Both arguments must be boxed bools, otherwise the casts throw.
        /// </summary>
        void BrowserRedirectUpdateRegVals(object browserManualSelection, object useExternalBrowser)
        {
            _considerRegKeyDiagManualBrowserSelection = (bool)browserManualSelection;
            _regKeyIasExternalBrowser = (bool)useExternalBrowser;
        }

        protected void cancel(object sender)
        {
            cancelHttpListener();
        }

        /// <summary>
        /// Initialize and start http server that will wait for redirect from login page
        /// </summary>
        public bool startHttpListener()
        {
            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + "()");

            if (AuthResponsePage.LoadError != null)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error,
                    MethodBase.GetCurrentMethod().Name + ": Failed to load HTML response template: " + AuthResponsePage.LoadError);
            }

            // Cleared first, so a cancel from an earlier session does not make this one answer
            // "cancelled".
            _canceled = false;
            detectAvailablePortAndStartHttpListener();

            if (_listener == null)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Failed to initialize the HttpListener");
                return false;
            }

            try
            {
                // Only one accept is armed. Passing the listener as state lets the callback tell
                // which listener completed.
                _listener.BeginGetContext(new AsyncCallback(httpListenerCallback), _listener);
            }
            catch (Exception e)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":HttpListener.BeginGetContext error:" + e.Message);
                return false;
            }

            try
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " done");
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}:{e}");
                return false;
            }
        }

        /// <summary>
        /// Tries ports upward until Start succeeds: if 49152 throws HttpListenerException, 49153 is
        /// tried next, and so on with no upper limit. Any other exception ends the loop with that
        /// listener still assigned.
        /// </summary>
        private void detectAvailablePortAndStartHttpListener()
        {
            for (; ; )
            {
                try
                {
                    _urlPrefix = $"http://localhost:{LocalPort}/";
                    System.Net.HttpListener newListener = new System.Net.HttpListener();
                    // Assigned under the lock, so a callback running its stale check sees either
                    // the old listener or this one, never a half-set value.
                    lock (_syncObj)
                    {
                        _listener = newListener;
                    }

                    newListener.Prefixes.Add(_urlPrefix);

                    newListener.Start();

                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: listener started at http://localhost:{LocalPort}/");
                    break;
                }
                catch (HttpListenerException e)
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Port {LocalPort}: {e.Message}");
                    LocalPort++;
                    continue;
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": " + e.Message);
                    break;
                }
            }
        }

        /// <summary>
        /// Helper function to stop the listener
        /// </summary>
        protected void cancelHttpListener()
        {
            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name ?? "");

            lock (_syncObj)
            {
                _canceled = true;
                stopHttpListener();
            }

            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " done");
        }

        //Stops the http listener
        public void stopHttpListener()
        {
            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name ?? "");

            lock (_syncObj)
            {
                try
                {
                    if (_listener != null)
                    {
                        _listener.Close();
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + e.Message);
                }
            }

            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " done");
        }

        /// <summary>
        /// Helper to send a 404 when a bogus request is made
        /// </summary>
        private void sendNotFoundResponse(HttpListenerResponse response)
        {
            response.StatusCode = (int)System.Net.HttpStatusCode.NotFound;
            response.StatusDescription = "404 Not found";
            response.SendChunked = false;
            StringBuilder sbResponseString = new StringBuilder();
            sbResponseString.Append("<HTML><BODY>");
            sbResponseString.Append("<p> Error message 404: Not Found</p>");
            sbResponseString.Append("</BODY></HTML>");

            string responseString = sbResponseString.ToString();
            Encoding encoding = response.ContentEncoding;
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
                response.ContentEncoding = encoding;
            }

            byte[] buffer = encoding.GetBytes(responseString);
            response.ContentLength64 = buffer.Length;

            Stream output = response.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Close();
            response.Close();
        }

        /// <summary>
        /// ParseQueryString URL-decodes values and ignores a leading '?'. A null query is treated
        /// as empty, and a missing key gives null. Example: "?status=%7B%7D" gives "{}".
        /// </summary>
        public static string GetUtf8QueryValue(string query, string key)
        {
            return HttpUtility.ParseQueryString(query ?? string.Empty).Get(key);
        }

        /// <summary>
        /// Callback function that is hit when redirect is intercepted
        /// </summary>
        private void httpListenerCallback(IAsyncResult result)
        {
            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name ?? "");

            // The listener passed as state to BeginGetContext, compared with _listener to spot
            // stale completions.
            var listener = result.AsyncState as System.Net.HttpListener;

            bool error = false;
            string url = string.Empty;
            string statusJson = string.Empty;//In case of success login, the response from the portal will be stored here, in case of error - null
            string redirectUrl = string.Empty;
            // Starts as the registry choice; the status JSON may change it in the redirect branch.
            var openExtBrowser = _regKeyIasExternalBrowser;
            bool redirected = false;

            try
            {
                lock (_syncObj)
                {
                    // A newer startHttpListener has replaced the field, so this completion belongs
                    // to an abandoned session.
                    if (!ReferenceEquals(listener, _listener))
                    {
                        Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": ignoring a completion from a previous listener");
                        return;
                    }

                    // When the listener is no longer listening, the whole block is skipped;
                    // statusJson stays empty and nothing stops the result action from publishing
                    // SignIn_UTCancel.
                    if (_listener.IsListening)
                    {
                        if (SSO_Test)
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get context");
                        HttpListenerContext context = _listener.EndGetContext(result);
                        if (SSO_Test)
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get request");
                        HttpListenerRequest request = context.Request;

                        // Cancelled and expired sessions still get a page, but statusJson stays
                        // empty, so the result action publishes SignIn_UTCancel.
                        if (_canceled)
                        {
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":Session canceled...");
                            setHtmlMessageResponse(Session_canceled, AuthResponsePageStyle.Neutral);
                        }
                        else if (_expired)
                        {
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":Session expired...");
                            setHtmlMessageResponse(Session_expired, AuthResponsePageStyle.Neutral);
                        }
                        else
                        {
                            if (SSO_Test)
                                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get status");
                            if (request == null)
                            {
                                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":request = null");
                                // Re-armed before answering 404, so the listener keeps waiting for
                                // the real redirect instead of ending the session.
                                _listener.BeginGetContext(new AsyncCallback(httpListenerCallback), _listener);
                                sendNotFoundResponse(context.Response);
                                return;
                            }
                            url = request.RawUrl;
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":RawUrl=" + RegexUtilities.CensorUrl(url));
                            // Null when the query has no status key; an empty value ("status=")
                            // reaches the empty-string branch below instead.
                            statusJson = GetUtf8QueryValue(request.Url?.Query, "status");
                            if (statusJson == null)
                            {
                                if (request.RawUrl != null)
                                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":statusString = null RawUrl=" + RegexUtilities.CensorUrl(url));
                                else
                                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":statusString = null RawUrl=null");

                                _listener.BeginGetContext(new AsyncCallback(httpListenerCallback), _listener);
                                sendNotFoundResponse(context.Response);
                                return;
                            }
                            // Only the logged copy has its token and ep_token values hashed;
                            // statusJson itself is passed on unchanged.
                            string censoredStatus = RegexUtilities.JSONStringValueHashWeak(statusJson, "token");
                            censoredStatus = RegexUtilities.JSONStringValueHashWeak(censoredStatus, "ep_token");
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":status=" + censoredStatus);
                            if (!string.IsNullOrEmpty(statusJson))
                            {
                                UTLoginStatus loginStatus;
                                try
                                {
                                    loginStatus = UTLoginStatus.fromJson(statusJson);
                                    // A valid status shows the success page; redirected stays
                                    // false, so the result action publishes BrowserExternal with
                                    // the full URI.
                                    if (loginStatus != null && loginStatus.isValid())
                                    {
                                        setHtmlMessageResponse("You are now logged in", AuthResponsePageStyle.Success);
                                    }
                                    else if (!string.IsNullOrEmpty(loginStatus.location))
                                    {
                                        // A status carrying a location makes the result action
                                        // publish BrowserRedirect instead of BrowserExternal.
                                        redirected = true;
                                        redirectUrl = loginStatus.location;

                                        string msg = string.Empty;
                                        if (loginStatus.ext_browser != null)
                                        {
                                            // Use manual browser selection from diagnostics only if it's enabled
                                            openExtBrowser = _considerRegKeyDiagManualBrowserSelection ? _regKeyIasExternalBrowser : loginStatus.ext_browser.Value;
                                        }

                                        if (openExtBrowser)
                                            msg = "Continue the process on another tab.";
                                        else
                                        {
                                            // Published directly from the listener thread, not
                                            // through the main form.
                                            EventManager.Instance.publish(GuiEvents.SSO_CloseMsg, null);
                                            msg = "Continue the process with PrinoRix.";
                                        }

                                        setHtmlMessageResponse(msg, AuthResponsePageStyle.Neutral);
                                    }
                                    else
                                    {
                                        // Shows the status's error_description when present,
                                        // otherwise the generic message.
                                        string message = string.IsNullOrEmpty(loginStatus.error_description) ? Something_went_wrong : ("Error: " + loginStatus.error_description);
                                        setHtmlMessageResponse(message, AuthResponsePageStyle.Error);
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + " Exception 1:" + e.Message);
                                    setHtmlMessageResponse(Something_went_wrong, AuthResponsePageStyle.Error);
                                    // Marks the session failed so the listener is stopped below if
                                    // it is still listening.
                                    error = true;
                                }
                            }
                            else
                            {
                                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":request empty: " + RegexUtilities.CensorUrl(url));
                                setHtmlMessageResponse(Something_went_wrong, AuthResponsePageStyle.Error);
                                error = true;
                            }
                        }
                        // Reached by every branch that did not return, including the cancelled and
                        // expired pages, so each of them sends _responseMessage.
                        Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":Obtain a response object");
                        HttpListenerResponse response = context.Response;
                        if (response != null)
                        {
                            // Keep-alive is off and Content-Length is set from the UTF-8 byte
                            // count before the page is written.
                            response.KeepAlive = false;
                            // Construct a response.
                            byte[] buffer = Encoding.UTF8.GetBytes(_responseMessage);
                            // Get a response stream and write the response to it.
                            response.ContentLength64 = (Int64)buffer.Length;
                            System.IO.Stream output = response.OutputStream;
                            output.Write(buffer, 0, buffer.Length);
                            // You must close the output stream.
                            output.Flush();
                            output.Close();
                            response.Close();
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":response was sent");
                        }
                        else
                        {
                            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":response = null");
                        }
                        // Only one redirect is served per start; the listener is closed once the
                        // page is sent.
                        stopHttpListener();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name} Exception 2:{e}");
                error = true;
            }

            // Checked again because a new start may have replaced the listener after the first
            // lock was released.
            lock (_syncObj)
            {
                if (!ReferenceEquals(listener, _listener))
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
                        MethodBase.GetCurrentMethod().Name + ": a newer login attempt replaced the listener, not ending it");
                    return;
                }

                try
                {
                    // Covers failures where an exception skipped the stopHttpListener call above.
                    if (error && _listener.IsListening)
                    {
                        stopHttpListener();
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name} Exception 3:{e}");
                }
            }

            string fullUri = _urlPrefix + url;

            //Preparing the callback function that will run in the main thread for 
            //embedded browsers
            Action processResultAction = () =>
            {
                lock (_syncObj)
                {
                    if (!ReferenceEquals(listener, _listener))
                    {
                        Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
                            "httpListenerCallback: a newer login attempt replaced the listener, not publishing the result");
                        return;
                    }
                }

                // Order: a redirect with a URL wins, then any non-empty status, then the cancel
                // fallback.
                if (redirected && !redirectUrl.Equals(string.Empty))
                {
                    var browserType = openExtBrowser ? "Ext." : "Emb.";
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
                        "httpListenerCallback: Redirect URL from Ext. browser to " + browserType + " browser. URL: " + RegexUtilities.CensorUrl(redirectUrl));

                    EventManager.Instance.publish(GuiEvents.BrowserRedirect, redirectUrl, openExtBrowser);
                }
                else if (!string.IsNullOrEmpty(statusJson))
                {
                    Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, "httpListenerCallback: post BrowserExternal url:" + RegexUtilities.CensorUrl(fullUri));
                    EventManager.Instance.publish(GuiEvents.BrowserExternal, fullUri);
                }
                else//fallback event, if json is not valid
                    EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, null);
            };

            PrinoRixMainForm mainForm = PrinoRixMainForm.Instance;
            try
            {
                // Sends the action to the main form's thread when its handle exists; if that is
                // not possible or BeginInvoke throws, the action runs on the listener's callback
                // thread.
                if (mainForm != null && mainForm.IsHandleCreated)
                {
                    mainForm.BeginInvoke(processResultAction);
                    return;
                }
            }
            catch (Exception e)
            {
                Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": BeginInvoke failed: " + e.Message);
            }

            Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": main form unavailable, publishing the result on the callback thread");
            processResultAction();
        }

        //This function will setup the html response message that will be shown after we are redirected to the embedded HttpListener
        private void setHtmlMessageResponse(string message, AuthResponsePageStyle style)
        {
            _responseMessage = AuthResponsePage.Build(message, style);
        }
    }
}
