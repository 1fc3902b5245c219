// Stand-in for CefSharp.BrowserSubprocess.SelfHost: this stand-in starts no browser subprocesses,
// so no process is one and Main always answers -1 ("not a browser subprocess").
namespace CefSharp.BrowserSubprocess
{
    public static class SelfHost
    {
        public static int Main(string[] args)
        {
            return -1;
        }
    }
}
