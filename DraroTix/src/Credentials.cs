/*
 * Holds one login profile: account, user, a password kept as a SecureString, the authentication
 * mode, the PoP server choice, a cookie, support contact details and the UtStateToken and Ws
 * strings. It also carries static comparers for sorting profiles and a check for required fields.
 * The constructors that take a string password or a SecureString password both hand off to
 * CreateCredentials, which turns null inputs into empty strings and parses the authentication
 * text. The four-argument constructor builds an unauthenticated-tunnel profile directly, and the
 * copy constructor copies each stored property. Password is a plain-string view that is converted
 * to and from SecurePassword on every access.
 */
using System;
using System.Net;
using System.Reflection;
using System.Security;

namespace DraroTix
{
    public class Credentials
    {
        public Authentication AuthenticationType { get; set; }
        public string User { get; set; }
        public string Account { get; set; }
        /// <summary>
        /// Has a private setter, so code outside the class can change it only through the Password
        /// setter.
        /// </summary>
        public SecureString SecurePassword { get; private set; }

        public string Password
        {
            // Builds a new plain string from the SecureString on every read, using
            // NetworkCredential only as a converter with an empty user name; IsValid reads the
            // password this way to test whether it is empty.
            get { return new NetworkCredential("", this.SecurePassword).Password; }
            // Replaces SecurePassword with a new SecureString built from the given text; the old
            // instance is not changed.
            set { this.SecurePassword = new NetworkCredential("", value).SecurePassword; }
        }
        public bool PoPSelectManual { get; set; }
        public string PoPServer { get; set; }
        public string Cookie { get; set; }
        public bool Checked { get; set; }
        public bool LocalSplitTunnel { get; set; }

        /// <summary>
        /// Backing fields for SupportUser and SupportEmail; they start as empty strings, and their
        /// setters only ever overwrite them with non-empty values.
        /// </summary>
        private string mSupportUser       = String.Empty;
        private string mSupportEmail      = String.Empty;
        public  string BypassSecret       { get; set; } = String.Empty;
        public string UtStateToken       { get; set; } = String.Empty;
        public string Ws       { get; set; } = String.Empty;
        public string SupportUser
        {
            get { return mSupportUser; }
            // A null or empty value is ignored and the old value stays, so once filled the
            // property can never be set back to empty.
            set { if (value != null && value.Length > 0) mSupportUser = value; }
        }

        public string SupportEmail
        {
            get { return mSupportEmail; }
            set { if (value != null && value.Length > 0) mSupportEmail = value; }
        }

        /// <summary>
        /// Copies each stored property from c. SecurePassword is assigned by reference, so both
        /// objects hold the same SecureString instance. Because the support setters skip empty
        /// values, an empty SupportUser or SupportEmail in c leaves the new object's field at its
        /// empty default, which gives the same result.
        /// </summary>
        public Credentials(Credentials c)
        {
            this.Account = c.Account;
            this.AuthenticationType = c.AuthenticationType;
            this.BypassSecret = c.BypassSecret;
            this.Checked = c.Checked;
            this.Cookie = c.Cookie;
            this.LocalSplitTunnel = c.LocalSplitTunnel;
            this.PoPServer = c.PoPServer;
            this.SecurePassword = c.SecurePassword;
            this.PoPSelectManual = c.PoPSelectManual;
            this.SupportEmail = c.SupportEmail;
            this.SupportUser = c.SupportUser;
            this.User = c.User;
            this.UtStateToken = c.UtStateToken;
            this.Ws = c.Ws;
        }

        public Credentials(string account, string user, string password, bool chkd, bool popmanual = false, string server = null, string supportuser = null, string email = null, string cookie = null, string authenticate = null, string bypasscode = null, bool localsplittunnel = false, string utStateToken = "", string ws = "")
        {
            // Converts the plain password to a SecureString first, then shares the common setup
            // with the SecureString constructor.
            CreateCredentials(account, user, new NetworkCredential("", password).SecurePassword, chkd, popmanual, server, supportuser, email, cookie, authenticate, bypasscode, localsplittunnel, utStateToken, ws);
        }

        public Credentials(string account, string user, SecureString securePassword, bool chkd, bool popmanual = false, string server = null, string supportuser = null, string email = null, string cookie = null, string authenticate = null, string bypasscode = null, bool localsplittunnel = false, string utStateToken = "", string ws = "")
        {
            CreateCredentials(account, user, securePassword, chkd, popmanual, server, supportuser, email, cookie, authenticate, bypasscode, localsplittunnel, utStateToken, ws);
        }

        /// <summary>
        /// Builds an unauthenticated-tunnel profile: the password is empty, Checked is forced to
        /// true, and the support name is derived from the user name.
        /// </summary>
        public Credentials(string account, string user, string utState, string ws)
        {
            Account = account;
            User = user;
            SecurePassword = new NetworkCredential("", "").SecurePassword; // password need to clear service credentials
            Checked = true; // This will allow proper connection handling in Service class ("if (!credentials.Checked) continue;")
            PoPSelectManual = false;
            PoPServer = String.Empty;
            Cookie = String.Empty;
            BypassSecret = String.Empty;
            AuthenticationType = Authentication.UnauthTunnel;
            UtStateToken = utState;
            Ws = ws;
            // user must not be null here, because it is split. Underscores and spaces both split
            // it, so "ab_cd ef" gives "ab", "cd" and "ef"; each token goes through
            // Utils.UppercaseFirst and the tokens are joined with single spaces.
            string[] tokens = user.Split(new char[] { '_', ' ' });
            for (int i = 0; i < tokens.Length; ++i)
                tokens[i] = Utils.UppercaseFirst(tokens[i]);
            SupportUser = String.Join(" ", tokens);
            // The SupportEmail setter ignores String.Empty, so the field keeps its empty default.
            SupportEmail = String.Empty;
            LocalSplitTunnel = false;
        }

        private void CreateCredentials(string account, string user, SecureString securePassword, bool chkd, bool popmanual, string server, string supportuser, string email, string cookie, string authenticate, string bypasscode, bool localsplittunnel, string utStateToken, string ws)
        {
            User = user;
            Account = account;
            SecurePassword = securePassword;
            Checked = chkd;
            PoPSelectManual = popmanual;
            // A null server, cookie or bypass code becomes an empty string, so later code sees
            // non-null values.
            PoPServer = (server == null ? String.Empty : server);
            Cookie = (cookie == null ? String.Empty : cookie);
            BypassSecret = (bypasscode == null ? String.Empty : bypasscode);
            // Maps the authentication text: null or "NoSSO" gives NoSSO, "UnauthTunnel" gives
            // UnauthTunnel, and any other value, including an empty string, gives SSO. Every
            // non-null value other than "NoSSO" is logged.
            if (authenticate == null || authenticate == "NoSSO")
            {
                AuthenticationType = Authentication.NoSSO;
            }
            else
            {
                Log.WriteLine($"{MethodBase.GetCurrentMethod().Name}: Authentication Type for user:'{User}' is {authenticate}");
                if (authenticate == "UnauthTunnel")
                {
                    AuthenticationType = Authentication.UnauthTunnel;
                }
                else
                {
                    AuthenticationType = Authentication.SSO;
                }
            }
            // With no explicit support name, the name is built from user the same way as in the
            // tunnel constructor, so user must be non-null in that case.
            if (supportuser == null || supportuser.Length == 0)
            {
                string[] tokens = user.Split(new char[] { '_', ' ' });
                for (int i = 0; i < tokens.Length; ++i)
                    tokens[i] = Utils.UppercaseFirst(tokens[i]);
                SupportUser = String.Join(" ", tokens);
            }
            else
            {
                SupportUser = supportuser;
            }
            // An empty email reaches the setter and is ignored, leaving the empty default, so null
            // and empty email behave alike.
            if (email == null)
                SupportEmail = String.Empty;
            else
            {
                SupportEmail = email;
            }
            LocalSplitTunnel = localsplittunnel;
            UtStateToken = utStateToken;
            Ws = ws;
        }

        // Defining the comparator to order by ascending user and
        // then account 
        public static int CompareByUserAscAccountAsc(Credentials x, Credentials y)
        {
            int r;

            // string.CompareTo is culture-sensitive. A non-zero User result decides the order, and
            // Account only breaks ties; User and Account of x must be non-null.
            if ((r = x.User.CompareTo(y.User)) != 0)
            {
                return r;
            }
            return x.Account.CompareTo(y.Account);
        }

        // Defining the comparator to order by ascending user and
        // then descending account
        public static int CompareByUserAscAccountDes(Credentials x, Credentials y)
        {
            int r;

            if ((r = x.User.CompareTo(y.User)) != 0)
            {
                return r;
            }
            // Negating the Account result reverses only the tie-break, so entries with equal users
            // are listed with accounts in descending order.
            return -x.Account.CompareTo(y.Account);
        }

        // Defining the comparator to order by descending user and
        // then ascending account
        public static int CompareByUserDesAccountAsc(Credentials x, Credentials y)
        {
            int r;

            // Negation does not change a zero result, so ties on User still fall through to an
            // ascending Account comparison.
            if ((r = -x.User.CompareTo(y.User)) != 0)
            {
                return r;
            }
            return x.Account.CompareTo(y.Account);
        }

        // Defining the comparator to order by descending user and
        // then descending account
        public static int CompareByUserDesAccountDes(Credentials x, Credentials y)
        {
            int r;

            if ((r = -x.User.CompareTo(y.User)) != 0)
            {
                return r;
            }
            return -x.Account.CompareTo(y.Account);
        }

        // Defining the comparator to order by ascending account and
        // then user 
        public static int CompareByAccountAscUserAsc(Credentials x, Credentials y)
        {
            int r;

            // The account-first comparers use a different shape: r keeps the Account result and is
            // replaced only when the accounts are equal.
            if ((r = x.Account.CompareTo(y.Account)) == 0)
            {
                r = x.User.CompareTo(y.User);
            }
            return r;
        }

        // Defining the comparator to order by ascending account and
        // then descending user 
        public static int CompareByAccountAscUserDes(Credentials x, Credentials y)
        {
            int r;

            if ((r = x.Account.CompareTo(y.Account)) == 0)
            {
                r = -x.User.CompareTo(y.User);
            }
            return r;
        }

        // Defining the comparator to order by descending account and
        // then ascending user 
        public static int CompareByAccountDesUserAsc(Credentials x, Credentials y)
        {
            int r;

            if ((r = -x.Account.CompareTo(y.Account)) == 0)
            {
                r = x.User.CompareTo(y.User);
            }
            return r;
        }

        // Defining the comparator to order by descending account and
        // then descending user 
        public static int CompareByAccountDesUserDes(Credentials x, Credentials y)
        {
            int r;

            if ((r = -x.Account.CompareTo(y.Account)) == 0)
            {
                r = -x.User.CompareTo(y.User);
            }
            return r;
        }

        /// <summary>
        /// Public, static and writable, so every instance's ClearPassword uses whatever value this
        /// field holds at the time of the call.
        /// </summary>
        public static string CleanedPassword = "EnterNewPassword";
        /// <summary>
        /// Puts the placeholder text in place of the password rather than leaving it empty, so
        /// after clearing, IsValid still finds Password filled as long as CleanedPassword is
        /// non-empty. The cookie is emptied as well.
        /// </summary>
        public void ClearPassword()
        {
            Password = CleanedPassword;
            Cookie = "";
        }

        //---------------------------------
        public bool IsValid(out string errMsg)
        {
            // Collects every missing field before answering instead of stopping at the first.
            // Example: with SSO and an empty Account and Password, it returns false and errMsg is
            // "empty field(s):Account,Password"; when all fields are filled, errMsg is "".
            bool checkRes = true;
            System.Text.StringBuilder err = new System.Text.StringBuilder();

            requireField("Account", Account, ref checkRes, err);
            requireField("User", User, ref checkRes, err);
            // Unauthenticated-tunnel profiles get an empty password from the four-argument
            // constructor, so Password is required only for the other types.
            if (AuthenticationType != Authentication.UnauthTunnel)
            {
                requireField("Password", Password, ref checkRes, err);
            }

            errMsg = checkRes ? "" : "empty field(s):" + err;

            return checkRes;

            // Local helper whose ref checkRes parameter is the outer flag passed in. It only ever
            // clears the flag, and it puts a comma before every field name after the first.
            void requireField(string fieldName, string fieldValue, ref bool checkRes, System.Text.StringBuilder missingFields)
            {
                if (String.IsNullOrEmpty(fieldValue))
                {
                    checkRes = false;
                    missingFields.Append(missingFields.Length == 0 ? fieldName : "," + fieldName);
                }
            }
        }
    }
}
