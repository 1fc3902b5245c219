/*
 * Produces the HTML page returned after a sign-in attempt by filling three $$...$$ markers in a
 * template with a CSS class suffix, a heading and a detail line. The template is read once from an
 * embedded resource when the class is first used. If the resource is absent, lacks a marker or
 * fails to read, a built-in fallback is used and the reason is kept in LoadError. Build then only
 * does string replacement.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;

namespace DraroTix
{
    internal static class AuthResponsePage
    {
        internal const string SuccessMessage      = "You are now logged in";
        internal const string GenericErrorMessage = "Something went wrong. You can retry or contact our support";

        private const string ErrorHeading  = "Sign-in failed";
        private const string ResourceName  = "DraroTix.AuthResponsePage.html";
        private const string FallbackTemplate =
            "<!doctype html><html><head><meta charset=\"utf-8\"></head>" +
            "<body><p class=\"status--$$STATUS_CLASS$$\">$$STATUS_MSG$$</p><p>$$STATUS_DETAIL$$</p></body></html>";

        private static readonly string Template = LoadTemplate();

        /// <summary>
        /// It has no initializer because static field initializers run in textual order, so one
        /// here would run after LoadTemplate and wipe the reason it recorded. It stays null when
        /// the resource loaded fine.
        /// </summary>
        private static string _loadError;
        internal static string LoadError { get { return _loadError; } }

        internal static string Build(string message, AuthResponsePageStyle style)
        {
            string cls;
            switch (style)
            {
                case AuthResponsePageStyle.Success: cls = "success"; break;
                case AuthResponsePageStyle.Error:   cls = "error"; break;
                case AuthResponsePageStyle.Neutral: cls = "neutral"; break;
                default: throw new ArgumentOutOfRangeException("style", style, null);
            }

            // Error pages show the fixed heading with the caller's message as detail, while other
            // styles use the message as heading and no detail. For example, Success with
            // SuccessMessage yields class "success", heading "You are now logged in" and an empty
            // detail.
            string title  = style == AuthResponsePageStyle.Error ? ErrorHeading : message;
            string detail = style == AuthResponsePageStyle.Error ? message      : string.Empty;

            return Template
                .Replace("$$STATUS_CLASS$$",  cls)
                .Replace("$$STATUS_MSG$$",    WebUtility.HtmlEncode(title    ?? string.Empty))
                .Replace("$$STATUS_DETAIL$$", WebUtility.HtmlEncode(detail   ?? string.Empty));
        }

        private static string LoadTemplate()
        {
            try
            {
                using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName))
                {
                    if (s == null)
                    {
                        _loadError = "embedded resource DraroTix.AuthResponsePage.html is missing";
                        return FallbackTemplate;
                    }

                    using (var reader = new StreamReader(s))
                    {
                        string content = reader.ReadToEnd();

                        // All three markers must be present, or Build would leave part of the page
                        // unfilled, so any one missing selects the fallback.
                        if (content.IndexOf("$$STATUS_CLASS$$",  StringComparison.Ordinal) < 0
                         || content.IndexOf("$$STATUS_MSG$$",    StringComparison.Ordinal) < 0
                         || content.IndexOf("$$STATUS_DETAIL$$", StringComparison.Ordinal) < 0)
                        {
                            _loadError = "embedded resource DraroTix.AuthResponsePage.html is missing a status marker";
                            return FallbackTemplate;
                        }
                        return content;
                    }
                }
            }
            catch (Exception x)
            {
                _loadError = x.Message;
                return FallbackTemplate;
            }
        }
    }
}
