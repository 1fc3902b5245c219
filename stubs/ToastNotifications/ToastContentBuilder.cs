// Stand-in for Microsoft.Toolkit.Uwp.Notifications' ToastContentBuilder and ToastContent: they
// build the toast XML (texts, attribution and arguments) that the Windows.UI.Notifications
// stand-in writes to the trace when the toast is shown.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public class ToastContentBuilder
    {
        private readonly ToastArguments _arguments = new ToastArguments();
        private readonly List<XElement> _texts = new List<XElement>();
        private XElement _attribution;

        public ToastContentBuilder AddArgument(string key, string value)
        {
            _arguments.Add(key, value);
            return this;
        }

        public ToastContentBuilder AddText(string text)
        {
            _texts.Add(new XElement("text", text));
            return this;
        }

        public ToastContentBuilder AddAttributionText(string text)
        {
            _attribution = new XElement("text", new XAttribute("placement", "attribution"), text);
            return this;
        }

        public ToastContent GetToastContent()
        {
            var toast = new XElement("toast", new XAttribute("launch", _arguments.ToString()),
                new XElement("visual", new XElement("binding", new XAttribute("template", "ToastGeneric"), _texts, _attribution)));
            return new ToastContent(toast);
        }
    }

    public class ToastContent
    {
        private readonly XElement _toast;

        internal ToastContent(XElement toast)
        {
            _toast = toast;
        }

        public Windows.Data.Xml.Dom.XmlDocument GetXml()
        {
            var xml = new Windows.Data.Xml.Dom.XmlDocument();
            xml.LoadXml(_toast.ToString(SaveOptions.DisableFormatting));
            return xml;
        }
    }
}
