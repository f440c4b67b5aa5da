/*
 * Encrypts text with AES-CBC under one fixed app key; the Base64 result carries the 16-byte IV
 * followed by the ciphertext, and Decrypt splits it there.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// Encrypts the saved login with AES under the app's own key; the text is Base64.
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// SHA-256 yields 32 bytes, so AES runs with a 256-bit key.
        /// </summary>
        static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("Garmerel.SavedLogin"));

        public string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                // The IV goes first so Decrypt can read it back from bytes 0-15.
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public string Decrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[16];
                // Text that decodes to fewer than 16 bytes makes this copy throw.
                Array.Copy(data, iv, 16);
                return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, data.Length - 16), iv));
            }
        }
    }
}
