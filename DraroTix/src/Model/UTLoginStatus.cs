/*
 * Holds a login and registration status that Newtonsoft fills from JSON by matching keys to these
 * public field names. isValid accepts only an authenticated status that has a non-empty user,
 * account and token.
 */
using System;
using Newtonsoft.Json;

namespace DraroTix.Model
{
    public class UTLoginStatus
    {
        public bool authenticated;
        public bool registered;
        public bool error;
        public string version = string.Empty;
        public string user = string.Empty;
        public string account = string.Empty;

        /// <summary>
        /// Throws JsonException on malformed JSON and returns null for the literal JSON "null".
        /// </summary>
        public static UTLoginStatus fromJson(string json) {
            return JsonConvert.DeserializeObject<UTLoginStatus>(json);
        }

        public bool isValid()
        {
            // IsNullOrEmpty covers both keys that are absent (left at string.Empty) and keys
            // explicitly set to null in the JSON.
            return ((authenticated == true) && (!String.IsNullOrEmpty(user)) && (!String.IsNullOrEmpty(account)) && (!String.IsNullOrEmpty(token)));
        }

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
        /// Nullable, so an explicit JSON null is stored as null rather than false.
        /// </summary>
        public bool? ext_browser = false;
    }
}
