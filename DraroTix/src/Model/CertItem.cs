/*
 * Copies an X509Certificate into read-only strings that are set once in the constructor and never
 * changed afterwards. The subject and issuer are each cut down to the value of their first
 * name=value pair, and the two dates are cut down to the text before the first space.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace DraroTix.Model
{

    public class CertItem
    {
        #region"ctor"
        public CertItem(X509Certificate c)
        {
            IssuedTo = ItemSubjectParser(c.Subject);
            IssuedBy = ItemSubjectParser(c.Issuer);
            // Keeps only the date part, so a value like "12/31/2030 11:59:59 PM" becomes
            // "12/31/2030".
            ExpirationDate = c.GetExpirationDateString().Split(' ')[0];
            EffectiveDate = c.GetEffectiveDateString().Split(' ')[0];
            Format = c.GetFormat();
            Hash = c.GetCertHashString();
            KeyAlgorithm = c.GetKeyAlgorithm();
            KeyAlgorithmParameters = c.GetKeyAlgorithmParametersString();
            SerialNumber = c.GetSerialNumberString();
            PublicKey = c.GetPublicKeyString();
            RawCertData = c.GetRawCertDataString();
        }
        #endregion
        #region"Properties"
        public string IssuedTo { get; private set; }
        public string IssuedBy { get; private set; }
        public string ExpirationDate { get; private set; }
        public string EffectiveDate { get; private set; }
        public string Format { get; private set; }
        public string KeyAlgorithm { get; private set; }
        public string KeyAlgorithmParameters { get; private set; }
        public string PublicKey { get; private set; }
        public string RawCertData { get; private set; }
        public string SerialNumber { get; private set; }
        public string Hash { get; private set; }
        #endregion
        #region"private methods"
        /// <summary>
        /// Takes the text between the first and second '='. For "CN=Foo Bar, O=Org" it trims "Foo
        /// Bar, O" at its last space and then strips the comma, giving "Foo Bar". For "CN=Foo" it
        /// returns "Foo". Input without any '=' throws IndexOutOfRangeException.
        /// </summary>
        private string ItemSubjectParser(string line)
        {
            string[] parts = line.Split('=');
            if (parts.Length > 2 && parts[1].LastIndexOf(' ') > 0)
            {
                parts[1] = parts[1].Substring(0, parts[1].LastIndexOf(' '));
            }
            return parts[1].Trim('"', ',');
        }
        #endregion

    }
}
