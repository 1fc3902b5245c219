/*
 * Reads the process command line once, in the constructor, into connect credentials, an address, a
 * keep-alive interval and several test switches. Options are matched case-insensitively by prefix,
 * so "/account" and "/ac" are the same, and most value options consume the following argument.
 * Some options write to AccountsManager.Instance or CytelioRegistry.Instance, or call
 * InstalledVersion.Set, instead of into this object. After parsing, IsConnectCommand and IsValid
 * are derived, and ErrorMessage lists what is missing.
 */
using System;
using System.IO;
using System.Linq;
using DraroTix.Model;

namespace DraroTix
{
    public class ConnectCommandParameters
    {
        public bool IsValid { get; private set; } = true;
        public bool IsConnectCommand { get; private set; }
        public string Account { get; private set; } = string.Empty;
        public string User { get; private set; } = string.Empty;
        public string Password { get; private set; } = string.Empty;
        public string Address { get; private set; } = string.Empty;
        public int KeepAlive { get; private set; } = 0;

        public bool TestEOL { get; set; }
        public bool TestNotAdministrator { get; set; }
        public string TestUpdateVersion { get; set; } = string.Empty;
        public int TestSnoozeTime { get; private set; } = -1;

        private string mErrorMessage = string.Empty;
        /// <summary>
        /// Combines the text last assigned through the setter with one help line per empty field.
        /// For example, if only /us was given, it reports the header plus the account and password
        /// lines.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                string errorMessage = "Error: Wrong 'connect' command parameters:" + mErrorMessage;
                if(Account == string.Empty)
                {
                    errorMessage += Environment.NewLine + "\t/ac[count] <account> : Account name not provided";
                }
                if (User == string.Empty)
                {
                    errorMessage += Environment.NewLine + "\t/us[er] <user>       : User name not provided";
                }
                if (Password == string.Empty)
                {
                    errorMessage += Environment.NewLine + "\t/pw <password>       : Password not provided";
                }
                return errorMessage + Environment.NewLine;
            }
            set
            {
                mErrorMessage = Environment.NewLine + value;
            }
        }

        private void UseCredentialsFile(string file)
        {
            string line;
            int count = 0;
            StreamReader filereader;

            if(( filereader = new StreamReader(file)) != null)
            {
                while ((line = filereader.ReadLine()) != null)
                {
                    switch(count)
                    {
                        case 1:
                            Account = line.Trim();
                            break;
                        case 2:
                            User = line.Trim();
                            break;
                        case 3:
                            Password = line.Trim();
                            return;
                    }
                    count++;
                }
            }
        }
        public ConnectCommandParameters()
        {
            string[] args = Environment.GetCommandLineArgs();
            for(int i = 0; i < args.Count(); i++)
            {
                if(args[i].ToLower().StartsWith("/eolversion"))
                {
                    TestEOL = true;
                }
                else if (args[i].ToLower().StartsWith("/testnotadministrator"))
                {
                    TestNotAdministrator = true;
                }
                else if (args[i].ToLower().StartsWith("/installedversion_"))
                {
                    // Everything after the first underscore is passed on, so
                    // "/installedversion_2.1" passes "2.1".
                    InstalledVersion.Set(args[i].Substring(args[i].IndexOf('_') + 1));
                }
                else if (args[i].ToLower().StartsWith("/updateversion"))
                {
                    // Takes the next argument as its value but does not advance i, so that value
                    // is also tested against the option prefixes on the next pass.
                    TestUpdateVersion = args[i + 1];
                }
                else if (args[i].ToLower().StartsWith("/snoozetime_"))
                    TestSnoozeTime = Convert.ToInt32( args[ i ].Substring( args[ i ].IndexOf( '_' ) + 1 ) ) ;
                else if (i + 1 == args.Count())
                {
                    // The options above are honoured even as the last argument, including
                    // "/snoozetime_N", whose N is parsed by Convert.ToInt32 and throws if not
                    // numeric. The options below need a following value, so a final argument that
                    // matched none of the above ends the loop here.
                    break;
                }
                else if(args[i].ToLower().StartsWith("/fi"))
                {
                    UseCredentialsFile(args[++i]);
                }
                else if(args[i].ToLower().StartsWith("/ac"))
                {
                    Account = args[++i];
                }
                else if (args[i].ToLower().StartsWith("/us"))
                {
                    User = args[++i];
                }
                else if (args[i].ToLower().StartsWith("/pw"))
                {
                    Password = args[++i];
                }
                else if (args[i].ToLower().StartsWith("/ad"))
                {
                    Address = args[++i];
                }
                else if (args[i].ToLower().StartsWith("/ke"))
                {
                    // Converts seconds to milliseconds, so "/ke 30" gives 30000. The number is not
                    // skipped, so it is then tested against the prefixes, and a plain number
                    // matches none.
                    KeepAlive = Convert.ToInt32(args[i + 1]) * 1000;
                }
                else if (args[i].ToLower().StartsWith("/st"))
                {
                    // Advances past the option word, then "on..." or "off..." sets the flag, and
                    // any other word leaves it unchanged.
                    i++;
                    if (args[i].ToLower().StartsWith("on"))
                    {
                        AccountsManager.Instance.GUIConnectOnBoot = true;
                    }
                    else if (args[i].ToLower().StartsWith("off"))
                    {
                        AccountsManager.Instance.GUIConnectOnBoot = false;
                    }
                }
                else if (args[i].ToLower().StartsWith("/sm"))
                {
                    i++;
                    if (args[i].ToLower().StartsWith("on"))
                    {
                        CytelioRegistry.Instance.GUIStartMinimized = true;
                    }
                    else if (args[i].ToLower().StartsWith("off"))
                    {
                        CytelioRegistry.Instance.GUIStartMinimized = false;
                    }
                }
            }
            // GetCommandLineArgs puts the executable path at index 0, so only the first user
            // argument counts. "app connect /ac x" is a connect command, but "app /ac x connect"
            // is not.
            if (args.Length > 1 && args[1].ToLower().StartsWith("connect"))
            {
                IsConnectCommand = true;
            }
            else
            {
                IsConnectCommand = false;
            }
            // All three credentials are required, from the command line or a /fi file, while the
            // address and keep-alive are optional.
            if (Account == string.Empty || User == string.Empty || Password == string.Empty)
            {
                IsValid = false;
            }
        }
    }
}
