/*
 * Turns a string into its MD5 digest, written as an uppercase hexadecimal string.
 */
using System.Security.Cryptography;
using System.Text;

namespace SeldeTra.Infrastructure
{
    public static class Md5Support
    {
        public static string CalculateMd5Hash(string input)
        {
            MD5 md5 = MD5.Create();
            // ASCII encoding turns every non-ASCII character into '?', so strings that differ only
            // in such characters give the same hash.
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            foreach (byte current in hash)
            {
                // "X2" writes two uppercase hex digits per byte, so the 16-byte digest becomes a
                // 32-character string.
                sb.Append(current.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
