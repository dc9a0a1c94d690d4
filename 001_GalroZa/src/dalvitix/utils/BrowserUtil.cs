/*
 * Hands a URL to the operating-system shell, which opens its default application.
 */
using System;
using System.Diagnostics;

namespace dalvitix.utils
{
    public class BrowserUtil
    {
        public static void OpenBrowser(String url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
