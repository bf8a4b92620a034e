// Stand-in for the maker's scenario-file crypto library (CryptoAdapterNS), which is not part of this code base.
// Its cipher can't be had, so nothing is decrypted: encrypted scenarios (.esce, .escx) are refused, and a
// licence description matches only when every package id it names is in the licence string ("951;263").
using System;
using System.IO;
using System.Linq;

namespace CryptoAdapterNS
{
    public class CryptoAdapter
    {
        private static readonly char[] Separators = { ';', ',', ' ' };

        public bool IsEncrypted(string file)
        {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            return extension == ".esce" || extension == ".escx";
        }

        /// <summary>A plain scenario needs no licence; the licence of an encrypted one can't be read.</summary>
        public bool IsAllowedToExecute(string file, string licenseString)
        {
            return !IsEncrypted(file);
        }

        public bool TryMatchLicenses(string licenseString, string licenseDescription)
        {
            string[] licensed = (licenseString ?? "").Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            string[] required = (licenseDescription ?? "").Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            return licensed.Length > 0 && required.All(id => licensed.Contains(id));
        }

        public Stream decryptScenarioToMemoryStream(string file)
        {
            throw new NotSupportedException("Encrypted scenario '" + file + "' can't be decrypted here.");
        }
    }
}
