/*
 * Checks a split-tunnel configuration stream and packs it into one string. The first line that is
 * not a comment must be the keyword include or exclude. Each later line is either an "ip,mask"
 * pair or a slash form that Utils.ConvertCIDR turns into an address and netmask. The result is the
 * lowercase keyword followed by ";ip,netmask" for each entry. At the first bad line, errmsg is set
 * and null is returned, so no partial list comes back.
 */
using System;
using System.IO;
using System.Linq;

namespace DraroTix.Model
{
    public class SplitTunnelConfigurationFile
    {

        public static string CheckFile(Stream file, ref String errmsg)
        {
            string ConfigurationList = String.Empty;
            StreamReader sr;
            if ((sr = new StreamReader(file)) != null)
            {
                // Blank lines are dropped. Only lines whose very first character is '/' or ';'
                // count as comments, so an indented comment is parsed as data.
                var lines = sr.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Remove comments from list
                lines = lines.Where(x => (!x.StartsWith("/") && !x.StartsWith(";"))).ToArray();

                // A file with no remaining lines throws here, because lines[0] does not exist.
                string flag = lines[0].Replace(" ", String.Empty).Replace("\t", String.Empty).ToLower();
                // Spaces and tabs are stripped and the text lowercased before matching, so " EX
                // clude" is accepted and stored as "exclude".
                if (flag.Equals("include"))
                {
                    ConfigurationList = flag;
                }
                else if (flag.Equals("exclude"))
                {
                    ConfigurationList = flag;
                }
                else
                {
                    errmsg = "Configuration file syntax error: first line should contain key words Include or Exclude";
                    return null;
                }

                lines = lines.Skip(1).ToArray();
                // These two values are shared across iterations, but every branch that reaches the
                // append sets both first.
                string ipAddress = String.Empty;
                string netmask = String.Empty;
                foreach (string line in lines)
                {
                    string strIp = line.Replace(" ", String.Empty).Replace("\t", String.Empty);
                    // The comma test comes first, so a line with both a comma and a slash is read
                    // as an ip,mask pair.
                    if (strIp.Contains(","))
                    {
                        // Parts after the second comma are ignored; "a,b,c" uses a and b.
                        string[] splits = strIp.Trim().Split(',');
                        ipAddress = splits[0];
                        netmask = splits[1];

                        // An exception from any Utils check is caught, and the message then starts
                        // with a newline.
                        try
                        {
                            if (!Utils.IsValidAddress(ipAddress))
                            {
                                errmsg = "Wrong IP format: " + strIp;
                                return null;
                            }
                            if (!Utils.IsValidAddress(netmask))
                            {
                                errmsg = "Wrong Netmask format: " + strIp;
                                return null;
                            }

                            if (!Utils.CheckIPAddressMatchNetmask(ipAddress, netmask))
                            {
                                errmsg = "IP address '" + ipAddress + "' did not match Netmask '" + netmask + "'";
                                return null;
                            }
                        }
                        catch { errmsg = Environment.NewLine + "Wrong IP,MASK format: " + strIp; return null; }
                    }
                    else if (strIp.Contains("/"))
                    {
                        string err = Utils.ConvertCIDR(strIp.Trim(), out ipAddress, out netmask);
                        // Any non-empty return from ConvertCIDR is passed back unchanged as the
                        // error message.
                        if (err != String.Empty)
                        {
                            errmsg = err;
                            return null;
                        }
                    }
                    else
                    {
                        errmsg = "Wrong format: " + strIp;
                        return null;
                    }

                    // An entry is appended only after it passes validation.
                    ConfigurationList += ";" + ipAddress + "," + netmask;
                }
                // Closing the reader also closes the caller's stream.
                sr.Close();
            }
            else
            { errmsg = "Unable to open configuration file"; return null; }
            // A file that holds only the keyword returns just that keyword, with no entries.
            return ConfigurationList;
        }
    }
}
