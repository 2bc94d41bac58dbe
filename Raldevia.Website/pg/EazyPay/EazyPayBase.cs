/*
 * Gives the gateway pages two helpers. One encrypts a single value with AES under the configured
 * key; the other returns a hex SHA-512 digest. The request page encrypts each outgoing value with
 * Encrypt. The response page rebuilds the signed string and compares its GenerateSHA512String
 * digest with the one posted back.
 */
namespace Raldevia.Website.pg.EazyPay
{
    using Raldevia.BusinessObjects;
    using RaldeVia.DataTransferObject;
    using System;
    using System.Data;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class EazyPayBase : Page
    {
        /// <summary>
        /// Returns Base64 of AES ciphertext with 128-bit key and block. The key is the UTF-8 bytes
        /// of the configured AES key, cut to 16 bytes if longer and zero-filled if shorter; a
        /// 10-byte key string, for example, gets six trailing zero bytes. The same 16 bytes are
        /// also assigned as the IV.
        /// </summary>
        protected string Encrypt(string textToEncrypt)
        {
            RijndaelManaged objrij = new RijndaelManaged();
            objrij.Mode = CipherMode.ECB;
            objrij.Padding = PaddingMode.PKCS7;
            objrij.KeySize = 0x80;
            objrij.BlockSize = 0x80;
            byte[] passBytes = Encoding.UTF8.GetBytes(Global.PaymentGateWay.EazyPay.AES_Key);
            byte[] EncryptionKeyBytes = new byte[0x10];
            int len = passBytes.Length;
            if (len > EncryptionKeyBytes.Length)
            {
                len = EncryptionKeyBytes.Length;
            }
            Array.Copy(passBytes, EncryptionKeyBytes, len);
            objrij.Key = EncryptionKeyBytes;
            objrij.IV = EncryptionKeyBytes;
            ICryptoTransform objtransform = objrij.CreateEncryptor();
            byte[] textDataByte = Encoding.UTF8.GetBytes(textToEncrypt);
            return Convert.ToBase64String(objtransform.TransformFinalBlock(textDataByte, 0, textDataByte.Length));
        }

        protected string GenerateSHA512String(string inputString)
        {
            SHA512 sha512 = SHA512Managed.Create();
            byte[] bytes = Encoding.UTF8.GetBytes(inputString);
            byte[] hash = sha512.ComputeHash(bytes);
            StringBuilder stringBuilder = new StringBuilder();
            // Each byte becomes two lowercase hex digits, so the 64-byte hash gives a
            // 128-character string.
            for (int i = 0; i <= hash.Length - 1; i++)
            {
                stringBuilder.Append(hash[i].ToString("x2"));
            }
            return stringBuilder.ToString();
        }
    }
}
