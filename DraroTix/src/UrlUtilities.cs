using System;
using System.Diagnostics;

namespace DraroTix
{
    /// <summary>
    /// Checks and edits of the URLs that are handed to a browser.
    /// </summary>
    public static class UrlUtilities
    {
        /// <summary>
        /// True for an absolute http or https URL (and, when validateIsIas is set, one on the
        /// identity service); encodedUrl is then its escaped form.
        /// </summary>
        public static bool ValidateURIString(string url, bool validateIsIas, TraceSwitch sw, string context, out string encodedUrl)
        {
            encodedUrl = null;
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
            {
                Log.WriteLineEx(sw, TraceLevel.Error, context + ": not an http(s) URL: " + RegexUtilities.CensorUrl(url));
                return false;
            }
            if (validateIsIas && !CEFRequestHandler.isIasUrl(url))
            {
                Log.WriteLineEx(sw, TraceLevel.Error, context + ": not an IAS URL: " + RegexUtilities.CensorUrl(url));
                return false;
            }
            encodedUrl = uri.AbsoluteUri;
            return true;
        }

        /// <summary>
        /// Splits a URL into its location (everything before '?') and its query, so that query
        /// parameters can be appended. Location is empty when the URL is not absolute.
        /// </summary>
        public class CustomUrlParser
        {
            private string _query = string.Empty;

            public string Location { get; } = string.Empty;

            public CustomUrlParser(string url)
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out _))
                    return;
                int queryStart = url.IndexOf('?');
                Location = queryStart < 0 ? url : url.Substring(0, queryStart);
                _query = queryStart < 0 ? string.Empty : url.Substring(queryStart + 1);
            }

            public void addQueryParam(string key, string value)
            {
                _query += (_query.Length > 0 ? "&" : string.Empty) + Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(value);
            }

            public string Build()
            {
                return _query.Length > 0 ? Location + "?" + _query : Location;
            }
        }
    }
}
