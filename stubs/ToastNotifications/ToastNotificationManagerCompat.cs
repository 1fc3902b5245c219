// Stand-in for Microsoft.Toolkit.Uwp.Notifications' ToastNotificationManagerCompat, ToastArguments
// and the activation event. No toast is ever clicked here: OnActivated is raised only when a
// caller asks for it through Activate, with the arguments a click would carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

    public static class ToastNotificationManagerCompat
    {
        public static event OnActivated OnActivated;

        public static Windows.UI.Notifications.ToastNotifier CreateToastNotifier()
        {
            return new Windows.UI.Notifications.ToastNotifier();
        }

        /// <summary>Raises OnActivated as a click on a toast or a button with these arguments would.</summary>
        public static void Activate(string argument)
        {
            OnActivated?.Invoke(new ToastNotificationActivatedEventArgsCompat(argument));
        }
    }

    public class ToastNotificationActivatedEventArgsCompat
    {
        internal ToastNotificationActivatedEventArgsCompat(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; }
    }

    /// <summary>Arguments as "key=value;key=value", with '%', ';' and '=' escaped as the Toolkit does.</summary>
    public class ToastArguments
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public static ToastArguments Parse(string toastArgumentsStr)
        {
            var arguments = new ToastArguments();
            foreach (var pair in (toastArgumentsStr ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                arguments._values[Decode(equals < 0 ? pair : pair.Substring(0, equals))] = equals < 0 ? null : Decode(pair.Substring(equals + 1));
            }
            return arguments;
        }

        public bool TryGetValue(string key, out string value)
        {
            return _values.TryGetValue(key, out value);
        }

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

        private static string Decode(string s)
        {
            return s.Replace("%3D", "=").Replace("%3B", ";").Replace("%25", "%");
        }
    }
}
