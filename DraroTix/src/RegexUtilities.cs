using System;
using System.Text.RegularExpressions;

namespace DraroTix
{
    /// <summary>
    /// Regular-expression helpers: e-mail validation and hiding of secrets before text is logged.
    /// </summary>
    public static class RegexUtilities
    {
        private static readonly TimeSpan _timeout = TimeSpan.FromMilliseconds(250);

        /// <summary>
        /// Replaces every query parameter value of the URL with "***", so sign-in data does not
        /// reach the log. Null stays null.
        /// </summary>
        public static string CensorUrl(string url)
        {
            return url == null ? null : Regex.Replace(url, @"([?&][^=&#]*=)[^&#]*", "$1***", RegexOptions.None, _timeout);
        }

        public static bool IsValidEmail(this string email)
        {
            return !string.IsNullOrWhiteSpace(email)
                && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, _timeout);
        }

        /// <summary>
        /// Replaces the string value of every "key": "value" pair in the JSON text with its
        /// HashUtilities.HashWeak hash.
        /// </summary>
        public static string JSONStringValueHashWeak(string json, string key)
        {
            if (string.IsNullOrEmpty(json))
                return json;
            using (var hash = new HashUtilities())
            {
                return Regex.Replace(json, "(\"" + Regex.Escape(key) + "\"\\s*:\\s*\")((?:[^\"\\\\]|\\\\.)*)\"",
                    m => m.Groups[1].Value + hash.HashWeak(m.Groups[2].Value) + "\"", RegexOptions.None, _timeout);
            }
        }
    }
}
