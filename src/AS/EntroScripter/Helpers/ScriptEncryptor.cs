using System;
using System.Security.Cryptography;
using System.Text;

namespace AS.EntroScripter.Helpers
{
    /// <summary>
    /// Encrypts the script part of an exported EntroScript
    /// </summary>
    public static class ScriptEncryptor
    {
        /// <summary>
        /// The AES-256 key of the EntroScript format
        /// </summary>
        private static readonly byte[] _key =
        {
            0xA2, 0x3E, 0xE1, 0x2D, 0x5B, 0xC2, 0x54, 0x26, 0x85, 0xBD, 0x20, 0x54, 0xC6, 0x67, 0x22, 0xB7,
            0xCB, 0x16, 0xDB, 0xD1, 0xB2, 0x5D, 0x41, 0x20, 0x2A, 0xA6, 0x65, 0x2D, 0x48, 0x76, 0xC6, 0x39
        };

        /// <summary>
        /// Encrypts the UTF-8 script with AES under a fresh IV, and returns the IV followed by the
        /// ciphertext as one Base64 line. A null script is encrypted as empty text.
        /// </summary>
        public static string Encrypt(string script)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = _key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(script ?? string.Empty);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] output = new byte[aes.IV.Length + cipher.Length];
                    aes.IV.CopyTo(output, 0);
                    cipher.CopyTo(output, aes.IV.Length);
                    return Convert.ToBase64String(output);
                }
            }
        }
    }
}
