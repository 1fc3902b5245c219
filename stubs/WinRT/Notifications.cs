// Stand-in for Windows.UI.Notifications (toasts) and Windows.Data.Xml.Dom.XmlDocument. A toast
// shown through ToastNotifier.Show is written, as its XML, to System.Diagnostics.Trace.
using System;
using System.Diagnostics;
using Windows.Foundation;

namespace Windows.Data.Xml.Dom
{
    public class XmlDocument
    {
        private readonly System.Xml.XmlDocument _document = new System.Xml.XmlDocument();

        public void LoadXml(string xml)
        {
            _document.LoadXml(xml);
        }

        public string GetXml()
        {
            return _document.OuterXml;
        }
    }
}

namespace Windows.UI.Notifications
{
    public class ToastNotification
    {
        public ToastNotification(Data.Xml.Dom.XmlDocument content)
        {
            Content = content;
        }

        public Data.Xml.Dom.XmlDocument Content { get; }
        public bool SuppressPopup { get; set; }
        public event TypedEventHandler<ToastNotification, ToastDismissedEventArgs> Dismissed;
        public event TypedEventHandler<ToastNotification, ToastFailedEventArgs> Failed;
    }

    public class ToastDismissedEventArgs
    {
        public ToastDismissalReason Reason { get; }
    }

    public enum ToastDismissalReason
    {
    }

    public class ToastFailedEventArgs
    {
        public Exception ErrorCode { get; }
    }

    public enum NotificationSetting
    {
        Enabled,
        DisabledForApplication,
        DisabledForUser,
        DisabledByGroupPolicy,
        DisabledByManifest
    }

    public class ToastNotifier
    {
        /// <summary>The trace always takes toasts.</summary>
        public NotificationSetting Setting => NotificationSetting.Enabled;

        public void Show(ToastNotification notification)
        {
            Trace.WriteLine(notification.Content.GetXml(), "Toast");
        }
    }
}
