/*
 * Holds a login status record read from JSON. Each public field is filled from the JSON key of the
 * same name and keeps its false or empty default when that key is absent.
 */
using VelleTec;
using System;

namespace DraroTix.Model
{
    public class UTLoginStatus
    {
        public bool authenticated = false;
        public bool registered = false;
        public bool error = false;
        public string version = string.Empty;
        public string user = string.Empty;
        public string account = string.Empty;
        public string ws = string.Empty;
        public string account_id = string.Empty;
        public string site_id = string.Empty;
        public string vpn_reg_result = string.Empty;
        public string vpn_reg_result_text = string.Empty;
	    public string login_status = string.Empty;
        public string login_status_text = string.Empty;
        public string token = string.Empty;
        public string error_description = string.Empty;
        public string ip = string.Empty;
        public string service_range = string.Empty;
        public string dns = string.Empty;
        public string location = string.Empty;
        /// <summary>
        /// Nullable, so an explicit JSON null leaves this null instead of the false default.
        /// </summary>
        public bool? ext_browser = false; // to support External browser

        public static UTLoginStatus fromJson(String json)
        {
            // Malformed JSON makes Newtonsoft throw, and a JSON literal null returns null, so
            // callers get no status object in either case.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UTLoginStatus>(json);
        }

        public bool isValid()
        {
            // A status counts as usable only when authenticated and user, account and token are
            // all non-empty; the other fields play no part.
            return authenticated && !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token);
        }
    }
}
