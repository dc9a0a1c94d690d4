using System;
using System.IO;

namespace GalroZa
{
    /// <summary>
    /// 程序自带的静态页面（wwwroot），由主窗口的网页视图以 https://galroza.local 提供
    /// </summary>
    public static class ProjectClass
    {
        public const string ProjectStaticWwwRootHost = "galroza.local";
        public static string ProjectStaticWwwRootHttpRootPath = "https://" + ProjectStaticWwwRootHost;
        public static string ProjectStaticWwwRootDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot");
    }
}
