/*
 * Turns a string into AES ciphertext written as Base64, and back again. It uses one fixed key and
 * IV held in static fields, so Crypt and DeCrypt must share them for a value to round-trip. Empty
 * or null input gives an empty string both ways.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Sarah
{
    /// <summary>
    /// Encrypts the website account kept in the settings file (AES, as Base64), so that it is not
    /// stored as plain text.
    /// </summary>
    public class ProtectionManager
    {
        /// <summary>
        /// The key is the 32 ASCII bytes of this text, which selects 256-bit AES. The IV is 16
        /// bytes, the AES block size; a key or IV of any other valid length would change or break
        /// the cipher.
        /// </summary>
        private static readonly byte[] mabKey = Encoding.ASCII.GetBytes("Labyrinth.Sarah.Settings.Account");
        private static readonly byte[] mabIV = Encoding.ASCII.GetBytes("Sarah.Account.IV");

        public string Crypt(string sText)
        {
            if (string.IsNullOrEmpty(sText))
            {
                return string.Empty;
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform ctEncryptor = aes.CreateEncryptor(mabKey, mabIV))
            {
                byte[] abText = Encoding.UTF8.GetBytes(sText);
                return Convert.ToBase64String(ctEncryptor.TransformFinalBlock(abText, 0, abText.Length));
            }
        }

        public string DeCrypt(string sText)
        {
            if (string.IsNullOrEmpty(sText))
            {
                return string.Empty;
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform ctDecryptor = aes.CreateDecryptor(mabKey, mabIV))
            {
                // Text that is not valid Base64 throws FormatException here, before any decryption
                // is tried.
                byte[] abText = Convert.FromBase64String(sText);
                return Encoding.UTF8.GetString(ctDecryptor.TransformFinalBlock(abText, 0, abText.Length));
            }
        }
    }
}
