/*
 * Serves the embedded CEF browser's resource requests by sending them again through HttpWebRequest
 * and handing the HTTP response back to CefSharp. ProcessRequestAsync builds the outgoing request:
 * it picks the proxy, may bind to IPv4, copies the headers and writes any POST body. It then
 * starts GetResponseAsync and returns at once. handleResponse runs as that task's continuation and
 * fills the stream, status, headers, MIME type and charset, then calls Continue or Cancel on the
 * stored callback. The source IPv4 address and the certificate and TLS settings from the static
 * constructor are static and shared by every instance, while the instance fields carry one
 * request's state between the two halves.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Model;
using Microsoft.Win32;

namespace DraroTix
{
    /// <summary>
    /// Derives from CefSharp.ResourceHandler, whose Stream, StatusCode, StatusText, Headers,
    /// MimeType, Charset and ResponseLength properties are all set in handleResponse before CEF is
    /// told to continue.
    /// </summary>
    internal class CEFResourceHandler : CefSharp.ResourceHandler
    {
        private static TraceSwitch _traceSwitchCEF = new TraceSwitch("CEF", "Embedded Browser:");

        /// <summary>
        /// An empty value lets the OS choose the local address. Because it is static, one call to
        /// setSourceIpv4Address affects every handler, and a non-empty value alone is enough to
        /// turn on IPv4 binding for IAS URLs.
        /// </summary>
        private static string _ipv4SourceAddress = string.Empty;

        private HttpWebRequest _webRequest;

        /// <summary>
        /// Kept so that handleResponse, which runs later on a task continuation, can signal CEF.
        /// </summary>
        private CefSharp.ICallback _callback;

        private System.Threading.Tasks.Task<System.Net.WebResponse> _responseTask;
        private HttpWebResponse _webResponse;

        /// <summary>
        /// The value is not checked here: an address that IPAddress.Parse rejects is only logged
        /// when a connection is bound, and the OS then picks the source.
        /// </summary>
        public static void setSourceIpv4Address( string ipv4addr )
        {
            _ipv4SourceAddress = ipv4addr;
        }

        /// <summary>
        /// Runs once, before the class is first used. The ServicePointManager properties it sets
        /// apply to the whole application domain, not only to this handler's requests.
        /// </summary>
        static CEFResourceHandler()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = CertificateValidationCallback;
            if (DraroTix.Model.CytelioRegistry.Instance.CefIasForceTls12)
            {
                Log.WriteLineEx(_traceSwitchCEF, TraceLevel.Info, "CEFResourceHandler: Forcing TLS protocol to version 1.2 only");
                try
                {
                    // Assigning Tls12 replaces the whole set of enabled protocols rather than
                    // adding to it. A failure is only logged, and startup goes on.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(_traceSwitchCEF, TraceLevel.Error, "CEFResourceHandler: Failed to force TLS protocol to version 1.2 only: Exception: " + e.Message);
                }
            }
        }

        /// <summary>
        /// text/html is only the default MIME type; copyResponseHeaders replaces it when the
        /// response has a Content-Type. The stream is assigned later, in handleResponse.
        /// </summary>
        public CEFResourceHandler( CefSharp.IRequest request )
        : base( "text/html", null, true )
        {
            Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Info, "CEFResourceHandler.CEFResourceHandler(): Create Resource Handler for " + RegexUtilities.CensorUrl(request.Url));
        }

        /// <summary>
        /// GET and HEAD are always accepted, and POST only when CefEnablePostMethod is set. The
        /// comparison is case-sensitive, so "get" returns false, and "POST" with the flag off also
        /// returns false.
        /// </summary>
        public static bool methodSupported( string httpMethod )
        {
            bool supportPostMethod = DraroTix.Model.CytelioRegistry.Instance.CefEnablePostMethod;

            return httpMethod == "GET" || httpMethod == "HEAD" || (supportPostMethod && httpMethod == "POST");
        }

        /// <summary>
        /// A certificate with no policy errors is accepted. With errors, it is still accepted if
        /// its subject contains the specific CN string below (a substring match), and a warning is
        /// logged. Otherwise it is rejected and an error is logged.
        /// </summary>
        private static bool CertificateValidationCallback(object sender,
                      System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                      System.Security.Cryptography.X509Certificates.X509Chain chain,
                      System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if( sslPolicyErrors == System.Net.Security.SslPolicyErrors.None )
            {
                return true;
            }
            else if( certificate.Subject.Contains("CN=sso.ias.vendor.example"))
            {
                Log.WriteLineEx(_traceSwitchCEF, TraceLevel.Warning, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Certificate error " + sslPolicyErrors.ToString() + " for certificate " + certificate.ToString() + " - error ignored (IAS)");
                return true;
            }
            else
            {
                Log.WriteLineEx(_traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Certificate error " + sslPolicyErrors.ToString() + " for certificate " + certificate.ToString() + " - rejected");
                return false;
            }
        }

        /// <summary>
        /// HttpWebRequest makes Accept, Content-Type, Referer and User-Agent go through their
        /// properties, because Headers.Add throws for them. Any other header that Headers.Add
        /// rejects lands in the catch, is logged and skipped, and the loop goes on with the next
        /// header.
        /// </summary>
        private void copyRequestHeaders( CefSharp.IRequest request )
        {
            for( int i = 0; i < request.Headers.Count; i++ )
            {
                string key = request.Headers.GetKey( i );
                string value = request.Headers.Get( i );

                try
                {
                    switch( key )
                    {
                        case "Accept":
                            _webRequest.Accept = value;
                            break;
                        case "Content-Type":
                            _webRequest.ContentType = value;
                            break;
                        case "Referer":
                            _webRequest.Referer = value;
                            break;
                        case "User-Agent":
                            _webRequest.UserAgent = value;
                            break;
                        case "Content-Length":
                            // non-required as .ContentLength is automatically set when writing to the RequestStream
                            break;
                        default:
                            _webRequest.Headers.Add( key, value );
                            break;
                    }
                    // Logged only after the header was set without an exception.
                    Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Verbose, System.Reflection.MethodBase.GetCurrentMethod().Name + ": adding request header " + key + " with value " + value );
                }
                catch(Exception ex)
                {
                    Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Exception " + ex.ToString() + " when trying to set header " + key + " with value " + value );
                }
            }
        }

        private void copyResponseHeaders()
        {
            Headers.Add( _webResponse.Headers );
            // ContentLength is -1 when the server sent no length, and ResponseLength is then left
            // unset.
            if( _webResponse.ContentLength >= 0 )
            {
                ResponseLength = _webResponse.ContentLength;
            }

            if( string.IsNullOrEmpty( _webResponse.ContentType ) == false )
            {
                // For "text/html; charset=\"utf-8\"", MimeType becomes text/html and Charset
                // becomes utf-8. Only the second token is checked, so with "text/html; boundary=x;
                // charset=utf-8" the Charset stays unset.
                string[] tokens = _webResponse.ContentType.Split( ';' );
                MimeType = tokens[ 0 ];
                if( tokens.Length > 1 )
                {
                    string charsetParam = tokens[ 1 ].Trim();
                    if( charsetParam.StartsWith( "charset=", StringComparison.OrdinalIgnoreCase ) )
                    {
                        Charset = charsetParam.Substring( "charset=".Length ).Trim().Trim( '"' );
                    }
                }
            }
        }

        public override CefSharp.CefReturnValue ProcessRequestAsync( CefSharp.IRequest request, CefSharp.ICallback callback )
        {
            // Decides below whether a proxy is used and whether IPv4 binding may be applied.
            bool isIasUrl = CEFRequestHandler.isIasUrl( request.Url );

            Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Info, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}: Processing resource request for url {RegexUtilities.CensorUrl( request.Url )}. IAS URL: {isIasUrl}" );

            // Stored before the request starts, because the continuation that reads it may run as
            // soon as the response task ends.
            _callback = callback;

            _webRequest = WebRequest.CreateHttp( request.Url );
            if( isIasUrl )
            {
                // A null Proxy makes IAS requests go out directly; every other URL uses the system
                // proxy settings.
                _webRequest.Proxy = null;
                if( CytelioRegistry.Instance.CefIasForceIpv4 || !string.IsNullOrEmpty( _ipv4SourceAddress ) )
                {
                    forceUseIpv4( _webRequest );
                }
            }
            else
            {
                _webRequest.Proxy = WebRequest.GetSystemWebProxy();
            }
            _webRequest.Method = request.Method;
            // Redirect responses are passed to CEF instead of being followed here, so the browser
            // sees the 3xx itself.
            _webRequest.AllowAutoRedirect = false;
            // Headers must be set before writePostData, because no headers can be changed once
            // GetRequestStream has been called.
            copyRequestHeaders( request );

            // Uses the same condition as methodSupported, so a POST body is only sent when POST is
            // enabled.
            if( CytelioRegistry.Instance.CefEnablePostMethod && request.Method == "POST" )
            {
                writePostData( request );
            }

            _responseTask = _webRequest.GetResponseAsync();

            // A ContinueWith with no options runs handleResponse whether the task was canceled,
            // faulted or succeeded.
            _responseTask.ContinueWith( handleResponse );

            // Tells CEF to wait until the stored callback gets Continue or Cancel.
            return CefSharp.CefReturnValue.ContinueAsync;
        }

        private void forceUseIpv4(HttpWebRequest webRequest)
        {
            // The delegate is set on the ServicePoint, which HttpWebRequest shares among requests
            // to the same host. It also applies to later connections made through it, and it reads
            // _ipv4SourceAddress each time a socket is bound.
            webRequest.ServicePoint.BindIPEndPointDelegate = delegate (
                System.Net.ServicePoint servicePoint,
                System.Net.IPEndPoint remoteEndPoint,
                int retryCount)
            {
                if (remoteEndPoint.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    if( !String.IsNullOrEmpty( _ipv4SourceAddress ) )
                    {
                        try
                        {
                            // Port 0 lets the OS choose the local port.
                            return new System.Net.IPEndPoint( IPAddress.Parse( _ipv4SourceAddress), 0);
                        }
                        catch (Exception ex)
                        {
                            // Fall through - next statement always returns anyway
                            Log.WriteLineEx(_traceSwitchCEF, TraceLevel.Error, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}: Failed to parse source IP {_ipv4SourceAddress}, (Exception {ex}) - will not use it");
                        }
                    }

                    // Otherwise just use default - allow OS to choose any source IP address
                    return new System.Net.IPEndPoint( System.Net.IPAddress.Any, 0);
                }
                else
                {
                    // Throwing here refuses to bind a socket for any remote endpoint that is not
                    // IPv4.
                    throw new System.InvalidOperationException( "no IPv4 address" );
                }
            };
        }

        /// <summary>
        /// Runs as the continuation of _responseTask, so it reads that same task through the field.
        /// </summary>
        private void handleResponse( System.Threading.Tasks.Task<WebResponse> responseTask )
        {
            _webResponse = null;

            if( responseTask.IsCanceled )
            {
                _callback.Cancel();
                return;
            }
            else if( responseTask.IsFaulted )
            {
                Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Failed to load resource ! URL " + RegexUtilities.CensorUrl( _webRequest.RequestUri.ToString() ) );

                // Check if we have a (messy) web-response with an ~error ("302 Redirection" is treated as an error if AllowAutoRedirect==false)
                try
                {
                    // Reading Result on a faulted task throws an AggregateException that wraps the
                    // inner exception, so the first catch is the one reached when the task faulted
                    // with a WebException.
                    _webResponse = _responseTask.Result as HttpWebResponse;
                }
                catch( AggregateException ex )
                {
                    Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, "Aggregate exception, checking inner exception" );
                    WebException webEx = ex.InnerException as WebException;
                    if( webEx != null )
                    {
                        logWebException( webEx );
                        if( webEx.Response != null )
                        {
                            // For HTTP error statuses, WebException.Response holds the server's
                            // response. For example, a 404 is then passed to CEF with status 404
                            // and its body, just like a success.
                            _webResponse = webEx.Response as HttpWebResponse;
                        }
                    }
                }
                catch( WebException webEx )
                {
                    logWebException( webEx );

                    _webResponse = webEx.Response as HttpWebResponse;
                }
                catch( Exception e )
                {
                    Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Exception " + e.ToString() + " when trying to load URL " + RegexUtilities.CensorUrl( _webRequest.RequestUri.ToString() ) );
                }

                // Reached when there is no server response at all, for example when the connection
                // failed.
                if( _webResponse == null )
                {
                    // Really failed to load resource - no usable Response
                    _callback.Cancel();
                    return;
                }

                // If despite the WebException we still got a HttpWebResponse, proceed to use it
            }
            else if( responseTask.IsCompleted )
            {
                _webResponse = _responseTask.Result as HttpWebResponse;
            }

            if( _webResponse != null )
            {
                // Every property is filled before Continue, because CEF reads them only after it
                // is told to continue.
                Stream = _webResponse.GetResponseStream();
                StatusCode = (int)_webResponse.StatusCode;
                StatusText = _webResponse.StatusDescription;

                copyResponseHeaders();

                _callback.Continue();
            }
            else
            {
                // Reached when the result is not an HttpWebResponse.
                _callback.Cancel();
            }
        }

        private void logWebException( WebException webEx )
        {
            Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, $"WebException: \"{webEx.Message}\", Status: {webEx.Status}" );
        }

        private void writePostData( CefSharp.IRequest request )
        {
            // With no body, ContentLength is 0 and GetRequestStream is never called.
            if( request.PostData == null )
            {
                _webRequest.ContentLength = 0;
                return;
            }

            var post_data_elements = request.PostData.Elements;
            if( post_data_elements == null || post_data_elements.Count == 0 )
            {
                _webRequest.ContentLength = 0;
                return;
            }

            // Calculate total length of POST data elements
            long total_read_length = 0;
            // The first pass sums the byte elements. A single File element ends the method with
            // ContentLength 0, so no part of the body is sent. For example, elements of 10 and 25
            // bytes give a ContentLength of 35.
            foreach( var e in post_data_elements )
            {
                if( e.Type == CefSharp.PostDataElementType.File )
                {
                    Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": File-type POST data elements are not supported" );
                    _webRequest.ContentLength = 0;
                    return;
                }
                else if( e.Type == CefSharp.PostDataElementType.Bytes && e.Bytes != null )
                {
                    total_read_length += e.Bytes.Length;
                }
            }

            if( total_read_length == 0 )
            {
                _webRequest.ContentLength = 0;
                return;
            }
            // ContentLength must be set before GetRequestStream, and the bytes written must match
            // it. The second loop writes the same elements, in the same order, that were counted.
            _webRequest.ContentLength = total_read_length;

            // Write POST data to the request stream
            try
            {
                // Disposing the stream finishes the body before ProcessRequestAsync calls
                // GetResponseAsync.
                using( var requestStream = _webRequest.GetRequestStream() )
                {
                    foreach( var post_data_element in post_data_elements )
                    {
                        if( post_data_element.Type == CefSharp.PostDataElementType.Bytes && post_data_element.Bytes != null )
                        {
                            requestStream.Write( post_data_element.Bytes, 0, post_data_element.Bytes.Length );
                            Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Verbose, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}: Wrote {post_data_element.Bytes.Length} bytes of POST data" );
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // The failure is only logged. ProcessRequestAsync still goes on to request the
                // response.
                Log.WriteLineEx( _traceSwitchCEF, TraceLevel.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + ": Exception writing POST data: " + ex.Message );
            }
        }
    }
}
