/*
 * AES-encrypts a string for links under a key hashed by SHA-256 from a fixed phrase and a zero IV,
 * so equal inputs always give equal tokens.
 */
namespace Pritevik.RaldeViaAdmin
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Reversible encryption of ids for links (AES, URL-safe output)
    /// </summary>
    public class Cryptography
    {
        private const string passPhrase = "Raldevia.Website.Cryptography";

        public string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase));
                aes.IV = new byte[16];
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // Base64 with - and _ for + and /, its padding replaced by a trailing digit that
                // counts it.
                return HttpServerUtility.UrlTokenEncode(cipher);
            }
        }
    }
}
