/*
 * Encrypts and decrypts text with AES, using a 256-bit key taken as the SHA-256 hash of the key
 * string. Encrypt emits Base64 of a fresh random IV followed by the cipher text. Decrypt reads the
 * IV back from the front, so both sides need the same layout and the same key string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SyneLix.IBDDiskApp.Droid.Helpers
{
    /// <summary>
    /// AES encryption of the backup file. The key is the SHA-256 hash of the key text;
    /// the random IV is written in front of the cipher text and the whole is Base64.
    /// </summary>
    public static class EncryptionManager
    {
        public static string Encrypt(string plainText, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey(key);
                aes.GenerateIV();

                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                byte[] cipherBytes;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                }

                // The layout is IV then cipher text: a 5-byte text pads to one 16-byte block,
                // giving 32 bytes and 44 Base64 characters.
                byte[] result = new byte[aes.IV.Length + cipherBytes.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                Buffer.BlockCopy(cipherBytes, 0, result, aes.IV.Length, cipherBytes.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey(key);

                // BlockSize is 128 bits, so the first 16 bytes are the IV and the rest is cipher
                // text.
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;

                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plainBytes = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plainBytes);
                }
            }
        }

        static byte[] GetKey(string key)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // The hash is always 32 bytes, so a key string of any length yields a 256-bit AES
                // key.
                return sha256.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
