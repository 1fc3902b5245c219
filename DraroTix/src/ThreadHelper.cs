using System.Threading;

namespace DraroTix
{
    /// <summary>
    /// Remembers the program's main (UI) thread. Init must run on that thread before any form is
    /// created.
    /// </summary>
    public class ThreadHelper
    {
        public static ThreadHelper Instance { get; } = new ThreadHelper();

        private int _mainThreadId = -1;

        public void Init()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public bool IsMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == _mainThreadId; }
        }
    }
}
