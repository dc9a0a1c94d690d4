using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace dalvitix.utils
{
    public class MD5Util
    {
        /// <summary>
        /// 计算字节数组的md5
        /// </summary>
        public static string CalcMD5(byte[] buffer)
        {
            // The hex output contains only 0-9 and A-F, so escaping leaves it unchanged; the
            // result is always 32 upper-case hex characters.
            return NetParamUtil.Encode(toHex(MD5.HashData(buffer))).ToUpper();
        }
        /// <summary>
        /// byte to hex
        /// </summary>
        /// <returns>如果是空返回""，否则返回</returns>
        private static string toHex(byte[] buffer)
        {
            if (buffer == null)
            {
                return "";
            }
            else if (buffer.Length == 0)
            {
                return "";
            }
            // Two hex characters per byte, e.g. 16 MD5 bytes give 32 characters.
            StringBuilder sb = new StringBuilder(buffer.Length * 2);
            foreach (byte b in buffer)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// 计算字符串的md5
        /// </summary>
        public static string CalcMD5(string str)
        {
            // Strings are hashed as UTF-8, so the same text hashed under another encoding gives a
            // different checksum.
            return CalcMD5(Encoding.UTF8.GetBytes(str));
        }
        /// <summary>
        /// 计算文件的md5
        /// </summary>
        public static string CalcMD5(Stream stream)
        {
            // Hashes the whole stream from position 0, however many reads that takes; the stream
            // must be seekable.
            byte[] buffer = new byte[stream.Length];
            stream.Position = 0;
            stream.ReadExactly(buffer, 0, buffer.Length);
            return CalcMD5(buffer);
        }

    }

}
