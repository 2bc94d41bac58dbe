// Stand-in for CCAvenue's CCA.Util library (not served by any registry here): CCACrypto with the
// Encrypt and Decrypt that the gateway pages call, in CCAvenue's scheme: AES-128-CBC, key = MD5 of
// the working key, IV = bytes 0..15, cipher text as lowercase hex.
namespace CCA.Util
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class CCACrypto
    {
        public string Encrypt(string plainText, string workingKey)
        {
            using (Aes aes = Create(workingKey))
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                StringBuilder hex = new StringBuilder(cipher.Length * 2);
                foreach (byte b in cipher)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        public string Decrypt(string encryptedText, string workingKey)
        {
            using (Aes aes = Create(workingKey))
            {
                byte[] cipher = new byte[encryptedText.Length / 2];
                for (int i = 0; i < cipher.Length; i++)
                {
                    cipher[i] = Convert.ToByte(encryptedText.Substring(i * 2, 2), 16);
                }
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes Create(string workingKey)
        {
            Aes aes = Aes.Create();
            using (MD5 md5 = MD5.Create())
            {
                aes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(workingKey));
            }
            byte[] iv = new byte[16];
            for (int i = 0; i < iv.Length; i++)
            {
                iv[i] = (byte)i;
            }
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
