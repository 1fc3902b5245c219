// Stand-in for Microsoft.Toolkit.Uwp.Notifications' ToastNotificationManagerCompat and
// ToastArguments: the notifier that shows a toast, and the toast's arguments as its XML carries them.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public static class ToastNotificationManagerCompat
    {
        public static Windows.UI.Notifications.ToastNotifier CreateToastNotifier()
        {
            return new Windows.UI.Notifications.ToastNotifier();
        }
    }

    /// <summary>Arguments as "key=value;key=value", with '%', ';' and '=' escaped as the Toolkit does.</summary>
    public class ToastArguments
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        internal void Add(string key, string value)
        {
            _values[key] = value;
        }

        public override string ToString()
        {
            return string.Join(";", _values.Select(v => v.Value == null ? Encode(v.Key) : Encode(v.Key) + "=" + Encode(v.Value)));
        }

        private static string Encode(string s)
        {
            return s.Replace("%", "%25").Replace(";", "%3B").Replace("=", "%3D");
        }
    }
}
