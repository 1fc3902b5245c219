using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DraroTix
{
    /// <summary>
    /// The Win32 functions and constants the client programs call.
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 2;
        public const int EM_SETRECT = 0xB3;
        public const int HWND_BROADCAST = 0xFFFF;

        internal const int NameSamCompatible = 2;
        internal const int NameUserPrincipal = 8;
        internal const int WTSActive = 0;
        private const int WTSConnectState = 8;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;

            public RECT(int x, int y, int width, int height)
            {
                Left = x;
                Top = y;
                Right = x + width;
                Bottom = y + height;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CHANGEFILTERSTRUCT
        {
            public uint size;
            public MessageFilterInfo info;
        }

        public enum MessageFilterInfo : uint { None = 0 }

        public enum ChangeWindowMessageFilterExAction : uint { Allow = 1 }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegisterWindowMessage(string lpString);

        /// <summary>
        /// Registers the message named by string.Format(format, args).
        /// </summary>
        public static int RegisterWindowMessage(string format, params object[] args)
        {
            return RegisterWindowMessage(string.Format(format, args));
        }

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint msg, ChangeWindowMessageFilterExAction action, ref CHANGEFILTERSTRUCT changeInfo);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessageRefRect(IntPtr hWnd, int msg, int wParam, ref RECT rect);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, int flags, uint timeout, ref IntPtr result);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr FindWindow(string className, string windowName);

        public static IntPtr FindWindowByName(string windowName)
        {
            return FindWindow(null, windowName);
        }

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        public static bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            return SetWindowPos(hWnd, (IntPtr)hWndInsertAfter, x, y, cx, cy, flags);
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AttachConsole(int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeConsole();

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse);

        [DllImport("secur32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetUserNameEx(int nameFormat, StringBuilder userName, ref uint size);

        /// <summary>
        /// The current user's name in the given format, or null when it cannot be read.
        /// </summary>
        internal static string GetUserNameEx(int nameFormat)
        {
            var name = new StringBuilder(1024);
            uint size = (uint)name.Capacity;
            return GetUserNameEx(nameFormat, name, ref size) ? name.ToString() : null;
        }

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, int infoClass, out IntPtr buffer, out int bytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        /// <summary>
        /// The WTS_CONNECTSTATE_CLASS of this process's session, or -1 when it cannot be read.
        /// </summary>
        internal static int GetCurrentSessionConnectState()
        {
            if (!WTSQuerySessionInformation(IntPtr.Zero, -1, WTSConnectState, out IntPtr buffer, out int bytes))
                return -1;
            int state = Marshal.ReadInt32(buffer);
            WTSFreeMemory(buffer);
            return state;
        }
    }
}
