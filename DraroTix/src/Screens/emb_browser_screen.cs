/*
 * Serves browser requests on a custom URL scheme by handing each URL to the owning screen and
 * answering with a status page. CefSharp calls the factory for each matching request, and the
 * factory builds a new handler bound to the same EmbBrowserScreen. The handler passes the parsed
 * URI to the screen's handleCustom and turns its true or false result into a success or error HTML
 * page, returned as an ordinary in-memory response.
 */
using EldeTro;
using CefSharp;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace DraroTix.Screens
{
    internal class CytelioSchemeHandler : ResourceHandler
    {
        private static TraceSwitch m_TraceSwitchConnectionManager = new TraceSwitch("ConnectionManager", "ConnectionManager:");
        private EmbBrowserScreen _owner;
        public CytelioSchemeHandler(EmbBrowserScreen owner)
            : base("text/html", null)
        {
            _owner = owner;
        }

        /// <summary>
        /// Builds the whole response before returning, then calls callback.Continue and returns
        /// Continue, so CefSharp can read the prepared stream at once.
        /// </summary>
        public override CefReturnValue ProcessRequestAsync(IRequest request, ICallback callback)
        {
            // new Uri throws UriFormatException if the request URL is not a valid absolute URI.
            var uri = new Uri(request.Url);

            // Only the censored form of the URL is written to the log.
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":Custom handler received url: " + RegexUtilities.CensorUrl(request.Url));

            // Call the main logic
            bool success = _owner.handleCustom(uri);

            // Build response HTML
            string responseHTML = string.Empty;
            if (success)
            {
                responseHTML = AuthResponsePage.Build("You are now logged in", AuthResponsePageStyle.Success);
            }
            else
            {
                responseHTML = AuthResponsePage.Build("Something went wrong. You can retry or contact our support", AuthResponsePageStyle.Error);
            }

            // Respond like a normal HTTP page
            byte[] htmlBytes = Encoding.UTF8.GetBytes(responseHTML);
            // Replaces the null stream given to the base constructor, so this is what the browser
            // receives as the body.
            Stream = new MemoryStream(htmlBytes);
            MimeType = "text/html";

            callback.Continue();
            return CefReturnValue.Continue;
        }
    }

    internal class CytelioSchemeHandlerFactory : ISchemeHandlerFactory
    {
        private EmbBrowserScreen _owner;
        public CytelioSchemeHandlerFactory(EmbBrowserScreen owner)
        {
            _owner = owner;
        }
        public const string SchemeName = "catoias";
        public const string SchemeNameInt = "catoiasint";
        /// <summary>
        /// Ignores every argument and returns a new handler for each request, all sharing one
        /// owner.
        /// </summary>
        public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
        {
            return new CytelioSchemeHandler(_owner);
        }
    }

}
