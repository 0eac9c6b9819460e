using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GarreNia
{
    /// <summary>
    /// Symmetric encryption of stored values (passwords, "Encrypted" columns). AES-256 with a key
    /// and IV derived from a fixed passphrase, so the same text always gives the same cipher text:
    /// callers compare a stored value with Encrypt(typed text).
    /// </summary>
    public static class EncryptionHelper
    {
        private static readonly byte[] m_KeyAndIV = new Rfc2898DeriveBytes("GarreNia.EncryptionHelper", Encoding.UTF8.GetBytes("GarreNia.EncryptionHelper.Salt"), 1000).GetBytes(48);

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Key = m_KeyAndIV.Take(32).ToArray();
            aes.IV = m_KeyAndIV.Skip(32).ToArray();
            return aes;
        }

        public static string Encrypt(string plainText)
        {
            if (plainText == null || plainText.Length == 0)
                return string.Empty;

            using (Aes aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Throws when the text is not a value made by Encrypt.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (cipherText == null || cipherText.Length == 0)
                return string.Empty;

            using (Aes aes = CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
