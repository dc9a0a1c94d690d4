/*
 * Opens a URL through the shell's default handler; if that throws, the message goes to debug
 * output and a Save2TextWindow for the URL is shown, owned by the main window.
 */
using HandyControl.Controls;
using System;
using System.Diagnostics;
using System.Windows;

namespace GalroZa.utils
{
    public class BrowserHelper
    {
        public static void OpenUrlWithTip(string url)
        {
            try
            {
                // UseShellExecute lets a URL, rather than an executable path, be started.
                Process.Start(new ProcessStartInfo(url)
                {
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                var win = new Save2TextWindow(url);
                win.Owner = Application.Current.MainWindow;
                win.Show();
            }
        }
    }
}
