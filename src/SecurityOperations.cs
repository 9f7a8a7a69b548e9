using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace EsirAnalizer
{
    internal static class SecurityOperations
    {
        // The program's own secret: the maker derives the product key from the user code with it.
        private const string KeySecret = "EsirAnalizer registracija";

        /// <summary>
        /// The licence value of the main ESIR application, read from its database. Empty when the
        /// database, the licence record or its value is missing.
        /// </summary>
        internal static string GetMainApplicationSource()
        {
            try
            {
                DataTable licence = DataBaseOperations.GetDataTable("SELECT LicenseData FROM License LIMIT 1");
                return licence.Rows.Count > 0 ? Convert.ToString(licence.Rows[0][0]) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The user code that the customer sends to the maker, as XXXX-XXXX-XXXX-XXXX.
        /// </summary>
        internal static string GetUserFriendlyRegistrationID(string source)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Grouped(sha.ComputeHash(Encoding.UTF8.GetBytes(source)), 8);
            }
        }

        /// <summary>
        /// The product key for a source, computed from its user code alone, as XXXX-XXXX-XXXX-XXXX-XXXX.
        /// </summary>
        internal static string GenerateKeyFromSource(string source)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(KeySecret)))
            {
                return Grouped(hmac.ComputeHash(Encoding.UTF8.GetBytes(GetUserFriendlyRegistrationID(source))), 10);
            }
        }

        internal static string HashProductKeyForStorage(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }

        // The first byteCount bytes of a hash as upper-case hex in groups of four digits.
        private static string Grouped(byte[] hash, int byteCount)
        {
            string hex = BitConverter.ToString(hash, 0, byteCount).Replace("-", "");
            return string.Join("-", Enumerable.Range(0, hex.Length / 4).Select(i => hex.Substring(i * 4, 4)));
        }
    }
}
