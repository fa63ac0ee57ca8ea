/*
 * Builds random identifiers by drawing one cryptographic random byte per character and mapping it
 * by remainder into the 62 letters and digits. For example, byte 200 gives 200 % 62 = 14, which is
 * 'o'. A length of 0 gives an empty string.
 */
using System.Security.Cryptography;

namespace ErliClient.Helpers
{
    public static class ErliHelper
    {
        const string Chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        /// <summary>A random id of letters and digits, safe in a URL path.</summary>
        public static string GenerateId(int length)
        {
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            var id = new char[length];
            for (int i = 0; i < length; i++)
                id[i] = Chars[bytes[i] % Chars.Length];
            return new string(id);
        }
    }
}
