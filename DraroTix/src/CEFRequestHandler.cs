using System;
using DraroTix.Model;

namespace DraroTix
{
    /// <summary>
    /// Request handler of the embedded browser. It knows the identity service (IAS) by its domain
    /// and by the address the service last reported for it.
    /// </summary>
    internal class CEFRequestHandler : CefSharp.IRequestHandler
    {
        private static string _iasIp = string.Empty;

        public static void updateIasIP(string ip)
        {
            _iasIp = ip ?? string.Empty;
        }

        /// <summary>
        /// True when the URL's host is the IAS domain or the last reported IAS address.
        /// </summary>
        public static bool isIasUrl(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return false;
            return uri.Host == UTProxyHandler._iasDomain || (_iasIp.Length > 0 && uri.Host == _iasIp);
        }
    }
}
