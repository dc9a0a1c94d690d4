/*
 * Ends the process with exit code 0, or restarts the application and then exits.
 */
using System;
using System.Windows.Forms;

namespace dalvitix.utils
{
    public class SystemUtil
    {
        public static void SysExit()
        {
            Environment.Exit(0);
        }

        public static void SysRestart()
        {
            Application.Restart();
            SysExit();
        }
    }
}
