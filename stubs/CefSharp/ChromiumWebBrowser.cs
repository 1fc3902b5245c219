// Stand-in for CefSharp.WinForms.ChromiumWebBrowser and the types it takes or raises: a plain
// Windows Forms control that renders nothing. It reports itself initialised once its handle exists
// and raises the loading events for each address it is given; a load that the next one cuts short is
// reported as aborted, as CEF reports it.
using System;
using System.Windows.Forms;

namespace CefSharp
{
    public interface IRequestHandler
    {
    }

    public interface IContextMenuHandler
    {
    }

    public class BrowserSettings
    {
        public string DefaultEncoding { get; set; }
        public CefState WebGl { get; set; }
    }

    public enum CefState
    {
        Disabled
    }

    public enum CefErrorCode
    {
        None,
        Aborted = -3
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl, string errorText, CefErrorCode errorCode)
        {
            FailedUrl = failedUrl;
            ErrorText = errorText;
            ErrorCode = errorCode;
        }

        public string FailedUrl { get; }
        public string ErrorText { get; }
        public CefErrorCode ErrorCode { get; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address)
        {
            Address = address;
        }

        public event EventHandler IsBrowserInitializedChanged;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<LoadErrorEventArgs> LoadError;

        public BrowserSettings BrowserSettings { get; } = new BrowserSettings();
        public IContextMenuHandler MenuHandler { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public bool IsBrowserInitialized { get; private set; }
        public bool IsLoading { get; private set; }
        public string Address { get; private set; }

        /// <summary>Before the browser is initialised the address is kept and loaded once it is.</summary>
        public void Load(string url)
        {
            if (!IsBrowserInitialized)
            {
                Address = url;
                return;
            }
            BeginInvoke(new Action(() => Navigate(url)));
        }

        /// <summary>Stops nothing: a load ends once the messages queued before its end are handled.</summary>
        public void Stop()
        {
        }

        public IFrame GetMainFrame()
        {
            return new Frame(Address);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsBrowserInitialized)
            {
                return;
            }
            // Like CEF, it reports itself initialised later, not while its handle is being created.
            BeginInvoke(new Action(() =>
            {
                IsBrowserInitialized = true;
                IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty);
                Load(Address);
            }));
        }

        private int _loads;

        private void Navigate(string url)
        {
            if (IsLoading)
                LoadError?.Invoke(this, new LoadErrorEventArgs(Address, "ERR_ABORTED", CefErrorCode.Aborted));
            int load = ++_loads;
            Address = url;
            IsLoading = true;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true));
            BeginInvoke(new Action(() =>
            {
                if (load != _loads)
                    return;
                IsLoading = false;
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false));
            }));
        }

        private class Frame : IFrame
        {
            public Frame(string url)
            {
                Url = url;
            }

            public string Url { get; }
        }
    }
}
