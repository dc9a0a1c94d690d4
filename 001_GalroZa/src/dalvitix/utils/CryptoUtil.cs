using System;
using System.Text;
using System.Security.Cryptography;

namespace dalvitix.utils
{
    public class CryptoUtil
    {
        public static string MD5_Encrypt_64(string msg)
        {
            byte[] ent = Encoding.UTF8.GetBytes(msg);
            // The 16-byte hash always encodes to 24 Base64 characters.
            return Convert.ToBase64String(MD5.HashData(ent));
        }
        /// <summary>
        /// XOR with the same byte twice restores the original bytes, so Self_Decrypt applies the
        /// same loop. The XORed bytes are carried one char per byte (Latin-1), since they are often
        /// no valid UTF-8.
        /// </summary>
        public static string Self_Encrypt(string content, Byte chiper)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ chiper);
            }
            return Encoding.Latin1.GetString(bytes);
        }
        public static string Self_Decrypt(string content, Byte chiper)
        {
            byte[] bytes = Encoding.Latin1.GetBytes(content);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ chiper);
            }
            // Trailing NUL characters are removed after decoding.
            return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
        }
    }
}
