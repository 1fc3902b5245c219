/*
 * Runs a loopback HTTP endpoint that receives a sign-in callback from a browser and turns it into
 * a reply page and a GUI event. startHttpListener binds to the first free localhost port from
 * LocalPort upward and arms one asynchronous accept. httpListenerCallback parses the JSON in the
 * "status" query parameter, picks a success, redirect, error, canceled or expired page, writes it
 * and stops the listener. After releasing the lock it publishes BrowserRedirect, BrowserExternal
 * or SignIn_UTCancel, depending on what the request held. A SignIn_UTCancel event closes the
 * listener through cancelHttpListener, and _syncObj serializes the callback with stop and cancel.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Text;

namespace DraroTix.Model
{
	public class CytelioHttpListener
	{
		private bool _expired = false;
		private bool _canceled = false;
		private HttpListener _listener;
		/// <summary>
		/// Starting port for binding. It goes up by one for each port that fails to start and keeps
		/// its last value, so a later start first retries the port that worked before.
		/// </summary>
		internal int LocalPort { get; private set; } = 0xC000;
		private string _responseMessage = string.Empty;
		private string _urlPrefix = string.Empty;
		/// <summary>
		/// When true, the registry browser choice replaces the ext_browser flag sent in the status.
		/// </summary>
		bool _considerRegKeyDiagManualBrowserSelection;

		private object _syncObj = new object();

		/// <summary>
		/// Browser choice used when the status carries no ext_browser flag, or when the override
		/// above is on.
		/// </summary>
		bool _regKeyIasExternalBrowser = true;

		bool SSO_Test = true;

		private const string Something_went_wrong = "Something went wrong. You can retry or contact our support";
		private const string Session_expired = "Session expired.";
		private const string Session_canceled = "Session cancelled.";

		private const string MessageExpiredTimeout = "1";
		private const string CloseTimeout = "1";

		

		/// <summary>
		/// Instance is built by a static initializer, so these subscriptions are made when the type
		/// is first used.
		/// </summary>
		public CytelioHttpListener()
		{
			Log.WriteLine(MethodBase.GetCurrentMethod().Name);
			EventManager.Instance.Subscribe(GuiEvents.SignIn_UTCancel, (o) => { cancel(o); });
			EventManager.Instance.Subscribe(GuiEvents.BrowserRedirectUpdateRegVals, BrowserRedirectUpdateRegVals);
		}
		private void BrowserRedirectUpdateRegVals(object obj1, object obj2)
		{
			// Both arguments must be boxed bools; anything else throws InvalidCastException.
			_considerRegKeyDiagManualBrowserSelection	= (bool)obj1;
			_regKeyIasExternalBrowser	= (bool)obj2;
		}

		public static CytelioHttpListener Instance { get; } = new CytelioHttpListener();

		public static TraceSwitch m_TraceSwitchCytelioHttpListener = new TraceSwitch("CytelioHttpListener", "", "Verbose");

		protected void cancel(object sender)
		{
			cancelHttpListener();
		}

		public bool startHttpListener()
		{
			Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + "()");

			if (AuthResponsePage.LoadError != null)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Failed to load HTML response template: " + AuthResponsePage.LoadError );
			}

			// _canceled is cleared so a cancel from an earlier session does not answer the new
			// callback with the canceled page; _expired is left as it is.
			_canceled = false;

			detectAvailablePortAndStartHttpListener();

			if (_listener == null)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": Failed to initialize the HttpListener");
				return false;
			}

			try
			{
				// Each arm accepts only one request; the callback re-arms itself only on the 404
				// paths.
				_listener.BeginGetContext(httpListenerCallback, this);
			}
			catch (Exception ex)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":HttpListener.BeginGetContext error:" + ex.Message);
				return false;
			}


			try
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " done");
				return true;
			}
			catch (Exception ex)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}:{ex}");
				return false;
			}
		}

		//For some reason the port may be blocked on the first attempt, try move to next port.
		private void detectAvailablePortAndStartHttpListener()
		{
			// Each HttpListenerException moves to the next port and tries again, with no retry
			// limit. Any other exception is logged and ends the loop, leaving startHttpListener to
			// check _listener.
			while (true)
			{
				try
				{
					_urlPrefix = string.Format("http://localhost:{0}/", LocalPort);
					_listener = new HttpListener();
					_listener.Prefixes.Add(_urlPrefix);
					_listener.Start();
					Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: listener started at http://localhost:{LocalPort}/");
				}
				catch (HttpListenerException ex) //access denied
				{
					Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name}: Port {LocalPort}: {ex.Message}");
					++LocalPort;
					continue;
				}
				catch (Exception ex)
				{
					Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
				}
				break;
			}
		}

		protected void cancelHttpListener()
		{
			Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name ?? "");
			// Setting _canceled and closing inside the lock means a callback that takes the lock
			// afterwards sees IsListening false and sends nothing. The nested lock in
			// stopHttpListener works because Monitor locks are re-entrant.
			lock (_syncObj)
			{
				_canceled = true;
				stopHttpListener();
			}
			Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " done");
		}

		public void stopHttpListener()
		{
			Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name ?? "");
			// Close errors are logged, not rethrown, and the re-entrant lock lets the callback
			// call this while it holds _syncObj.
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

		private void sendNotFoundResponse(HttpListenerResponse response)
		{
			response.StatusCode = (int)HttpStatusCode.NotFound;
			response.StatusDescription = "404 Not found";
			response.SendChunked = false;

			StringBuilder content = new StringBuilder();
			content.Append("<HTML><BODY>");
			content.Append("<p> Error message 404: Not Found</p>");
			content.Append("</BODY></HTML>");

			string responseStr = content.ToString();

			// Falls back to UTF-8 and sets it on the response, so the declared encoding matches
			// the bytes counted in ContentLength64.
			Encoding encoding = response.ContentEncoding;
			if (encoding == null)
			{
				encoding = Encoding.UTF8;
				response.ContentEncoding = encoding;
			}

			byte[] bytesBuffer = encoding.GetBytes(responseStr);
			response.ContentLength64 = bytesBuffer.Length;

			System.IO.Stream output = response.OutputStream;
			output.Write(bytesBuffer, 0, bytesBuffer.Length);
			output.Close();

			response.Close();
		}

		/// <summary>
		/// Parses optional string query parameter value from query of URI assumed to be UTF8.
		/// </summary>
		/// <param name="query">String in query format to be parsed</param>
		/// <param name="key">Name of parameter to retrieve from parsed query string. Returns null if not found.</param>
		/// <returns>The string value of the matched query parameter if it has a value or Empty if the parameter is present without a value. Returns null if the parameter cannot be found.</returns>
		public static string GetUtf8QueryValue(string query, string key)
		{
			// ParseQueryString accepts a leading '?' and decodes percent escapes as UTF-8, so
			// "?status=%7B%7D" yields "{}". A repeated key returns its values joined by commas,
			// and a null query yields null.
			return System.Web.HttpUtility.ParseQueryString(query ?? string.Empty).Get(key);
		}

		private void httpListenerCallback(IAsyncResult result)
		{
			Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name ?? "");

			bool sessionError = false;
			string requestString = string.Empty;
			string statusString = string.Empty;
			string redirectUrl = string.Empty;
			// Seeded from the registry choice; the status may replace it below, and the final
			// redirect publish uses it.
			bool b_ExtBrowser = _regKeyIasExternalBrowser;
			bool	redirect	= false;

			try
			{
				lock (_syncObj)
				{
					// After stop or cancel the callback still fires, but IsListening is false, so
					// nothing is read or sent. statusString stays empty, and the tail publishes
					// SignIn_UTCancel.
					if (_listener.IsListening)
					{
						if (SSO_Test)
						{
							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get context");
						}

						HttpListenerContext context = _listener.EndGetContext(result); 

						if (SSO_Test)
						{
							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get request");
						}

						HttpListenerRequest request = context.Request;

						// Canceled and expired sessions still answer the browser with a neutral
						// page, but they leave statusString empty, so they also end in
						// SignIn_UTCancel.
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
							{
								Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":get status");
							}

							if (request == null)
							{
								Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":request = null");
								// Re-arming before the 404 keeps the listener waiting for the real
								// callback; the return skips stopping the listener and publishing
								// any event.
								_listener.BeginGetContext(httpListenerCallback, this);
								sendNotFoundResponse(context.Response); // Used to send error
								return;
							}

							requestString = request.RawUrl;

							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":RawUrl=" + RegexUtilities.CensorUrl(requestString));
							statusString = GetUtf8QueryValue(request.Url?.Query, "status");
							if (statusString == null)
							{
								if (request.RawUrl != null)
									Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":statusString = null RawUrl=" + RegexUtilities.CensorUrl(requestString));
								else
									Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":statusString = null RawUrl=null");

								_listener.BeginGetContext(httpListenerCallback, this);
								sendNotFoundResponse(context.Response);
								return;
							}

							// Only the logged copy has the token and ep_token values hashed;
							// statusString itself is parsed unchanged.
							string statusToken = RegexUtilities.JSONStringValueHashWeak(statusString, "token");
							statusToken = RegexUtilities.JSONStringValueHashWeak(statusToken, "ep_token");

							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":status=" + statusToken);

							// A status parameter present with no value, as in "?status=", reaches
							// the else branch, which sets the error page and sessionError.
							if (!String.IsNullOrEmpty(statusString))
							{
								try
								{
									UTLoginStatus status = UTLoginStatus.fromJson(statusString);
									
									// A valid status gives the success page. Otherwise a non-empty
									// location starts a redirect, and failing that the page shows
									// error_description or the generic text.
									if (status != null && status.isValid())
									{
										setHtmlMessageResponse("You are now logged in", AuthResponsePageStyle.Success);
									}
									else if (!String.IsNullOrEmpty(status.location))
									{
										redirect = true;
										redirectUrl = status.location;
										
										string s = string.Empty;
										if (status.ext_browser != null)
										{
											// Example: status ext_browser false with the override
											// off gives an embedded redirect; with the override
											// on, the registry value decides instead.
											b_ExtBrowser	= _considerRegKeyDiagManualBrowserSelection ? _regKeyIasExternalBrowser : (bool)status.ext_browser;
										}


										if (b_ExtBrowser)
										{
											s = "Continue the process on another tab.";
										}
										else
										{
											// In the embedded case SSO_CloseMsg is published at
											// once, before the reply page is written.
											EventManager.Instance.publish(GuiEvents.SSO_CloseMsg);
											s = "Continue the process with PrinoRix.";
										}

										setHtmlMessageResponse(s, AuthResponsePageStyle.Neutral);
									}
									else
									{
										string errorMessage = string.IsNullOrEmpty(status.error_description) ? Something_went_wrong : "Error: " + status.error_description;

										setHtmlMessageResponse(errorMessage, AuthResponsePageStyle.Error);
									}
								}
								catch (Exception ex)
								{
									Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + " Exception 1:" + ex.Message);
									setHtmlMessageResponse(Something_went_wrong, AuthResponsePageStyle.Error);
									sessionError = true;
								}
							}
							else
							{
								Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":request empty: " + RegexUtilities.CensorUrl(requestString));

								setHtmlMessageResponse(Something_went_wrong, AuthResponsePageStyle.Error);
								sessionError = true;
							}
						}

						Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":Obtain a response object");
						// Obtain a response object.
						HttpListenerResponse response = context.Response;
						if (response != null)
						{
							// The page chosen above is sent as UTF-8 without keep-alive, and the
							// listener is then stopped, so one start serves one completed
							// callback.
							response.KeepAlive = false;
							// Construct a response.
							byte[] buffer = System.Text.Encoding.UTF8.GetBytes(_responseMessage);
							response.ContentLength64 = buffer.Length;
							System.IO.Stream output = response.OutputStream;
							output.Write(buffer, 0, buffer.Length);
							output.Flush();
							output.Close();
							response.Close();
							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + ":response was sent");
						}
						else
						{
							Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":response = null");
						}

						stopHttpListener();
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name} Exception 2:{ex}");

				sessionError = true;
			}

			try
			{
				// After a normal pass the listener was already stopped inside the lock, so this
				// only takes effect when an exception skipped that stop.
				if (sessionError && _listener != null && _listener.IsListening)
				{
					stopHttpListener();
				}
			}
			catch (Exception ex)
			{
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Error, $"{MethodBase.GetCurrentMethod().Name} Exception 3:{ex}");
			}

			// Events are published after the lock is released. A redirect with a non-empty
			// location sends the URL and browser choice. Any other non-empty status sends the
			// local callback URL rebuilt from _urlPrefix and RawUrl. An empty status, from cancel,
			// expiry, a stopped listener or an early exception, sends SignIn_UTCancel.
			if (redirect
		&& !redirectUrl.Equals(String.Empty)
			)
			{
				string browserType = b_ExtBrowser ? "Ext." : "Emb.";
				Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
					$"{MethodBase.GetCurrentMethod().Name}: Redirect URL from Ext. browser to " + browserType + " browser. URL: " + RegexUtilities.CensorUrl(redirectUrl));
				EventManager.Instance.publish(GuiEvents.BrowserRedirect, redirectUrl, b_ExtBrowser);
			}
			else
			{
				if (!string.IsNullOrEmpty(statusString))
				{
					string redirectBrowserURL = _urlPrefix + requestString;
					Log.WriteLineEx(m_TraceSwitchCytelioHttpListener, TraceLevel.Info,
						$"{MethodBase.GetCurrentMethod().Name}: post BrowserExternal url:" + RegexUtilities.CensorUrl(redirectBrowserURL));
					EventManager.Instance.publish(GuiEvents.BrowserExternal, redirectBrowserURL);
				}
				else
				{
					EventManager.Instance.publish(GuiEvents.SignIn_UTCancel);
				}
			}
		}

		private void setHtmlMessageResponse(string message, AuthResponsePageStyle style)
		{
			// The page is kept in a shared field that the callback reads when writing the reply,
			// so the last call before that write decides the body.
			_responseMessage = AuthResponsePage.Build(message, style);
		}
	}
}
