// Stand-in for CefSharp's process-wide setup (Cef, CefSharpSettings, CefCustomScheme, LogSeverity,
// ICookieManager). No Chromium engine is bundled: nothing is started and nothing is rendered.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        /// <summary>The stand-in bundles no Chromium, so it reports its own assembly version.</summary>
        public static string ChromiumVersion => typeof(Cef).Assembly.GetName().Version.ToString();

        private static readonly ICookieManager _cookieManager = new CookieManager();

        /// <summary>There is no engine to start, so initialising always succeeds.</summary>
        public static bool Initialize(WinForms.CefSettings settings)
        {
            return true;
        }

        public static ICookieManager GetGlobalCookieManager()
        {
            return _cookieManager;
        }

        private class CookieManager : ICookieManager
        {
            /// <summary>Nothing is ever loaded, so the store holds no cookies and deleting succeeds.</summary>
            public bool DeleteCookies(string url, string name)
            {
                return true;
            }
        }
    }

    public interface ICookieManager
    {
        bool DeleteCookies(string url, string name);
    }

    public static class CefSharpSettings
    {
        public static bool ShutdownOnExit { get; set; }
        public static bool SubprocessExitIfParentProcessClosed { get; set; }
    }

    public class CefCustomScheme
    {
        public string SchemeName { get; set; }
        public ISchemeHandlerFactory SchemeHandlerFactory { get; set; }
    }

    public enum LogSeverity
    {
        Warning
    }
}

namespace CefSharp.WinForms
{
    public class CefSettings
    {
        private readonly List<CefCustomScheme> _customSchemes = new List<CefCustomScheme>();

        public bool PersistSessionCookies { get; set; }
        public LogSeverity LogSeverity { get; set; }
        public string BrowserSubprocessPath { get; set; }
        public string CachePath { get; set; }
        public string LogFile { get; set; }
        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();

        public void RegisterScheme(CefCustomScheme scheme)
        {
            _customSchemes.Add(scheme);
        }
    }

    public class CommandLineArgDictionary : Dictionary<string, string>
    {
        /// <summary>A switch without a value.</summary>
        public void Add(string name)
        {
            Add(name, string.Empty);
        }
    }
}
