using System.Diagnostics;
using System.Windows;

namespace GalroZa
{
    /// <summary>
    /// 安装下载好的新版本
    /// </summary>
    public static class UpdateChecker
    {
        public static string NewVersionFilePath;

        /// <summary>
        /// 运行新版本安装程序并退出
        /// </summary>
        public static void InstallNewVersion()
        {
            // If Process.Start throws, Shutdown is not reached and the app keeps running.
            Process.Start(new ProcessStartInfo(NewVersionFilePath) { UseShellExecute = true });
            Application.Current.Shutdown();
        }
    }
}
