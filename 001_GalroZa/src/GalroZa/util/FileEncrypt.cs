using System;
using System.Security.Cryptography;
using System.Text;

namespace GalroZa.util
{
    public static class FileEncrypt
    {
        /// <summary>
        /// AES（CBC，PKCS7）加密 UTF-8 文本，结果为 Base64；key、iv 为 UTF-8 文本（32、16 字节）
        /// </summary>
        public static string AesEncrypt(string key, string iv, string plainText)
        {
            using Aes aes = Aes.Create();
            // The key must be 16, 24 or 32 bytes and the IV 16 bytes after UTF-8 encoding. A
            // non-ASCII character takes more than one byte.
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(iv);
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            // The same key, iv and text always give the same output. Empty text still yields one
            // 16-byte padded block.
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    public static class Const
    {
        // 小说输出文件名加密用的密钥与向量
        public const string AesKey4_Output = "GalroZa.bookdown.output.key.0032";
        public const string AesIv4_Output = "GalroZa.output16";
    }

    public static class Main
    {
        public static readonly NLog.Logger G_Logger = NLog.LogManager.GetLogger("bookdown");
    }
}
