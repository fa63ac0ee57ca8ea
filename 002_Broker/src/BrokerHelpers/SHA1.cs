/*
 * Returns the SHA-1 digest of a string's UTF-8 bytes as 40 lowercase hex characters; the fully
 * qualified type avoids a clash with this class's own name.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Broker.BrokerHelpers
{
    class SHA1
    {
        public static string Hash(string stringToHash)
        {
            using (var sha1 = new System.Security.Cryptography.SHA1Managed())
            {
                return BitConverter.ToString(sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(stringToHash))).Replace("-", "").ToLower();
            }
        }
    }
}
