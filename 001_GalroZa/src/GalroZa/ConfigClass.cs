using System;
using System.IO;
using System.Text;

namespace GalroZa
{
    /// <summary>
    /// 文本文件读写（UTF-8）
    /// </summary>
    public static class ConfigClass
    {
        public static string OpenTxt(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static void WriteTxt(string path, string txt)
        {
            File.WriteAllText(path, txt ?? "", Encoding.UTF8);
        }
    }

    public static class CommTool
    {
        public static readonly string NewLine = Environment.NewLine;
    }
}
