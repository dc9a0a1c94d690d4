/*
 * Static pass-throughs to TipBallWindow's show methods. Show returns the created window, or null
 * when creation failed, while the timed variants return nothing.
 */
using System.Windows;


namespace dalvitix.wpf.utils
{
    public class TipBallWindowUtil
    {
        public static TipBallWindow Show(double x, double y, string tip)
        {
            return TipBallWindow.ShowSelf(x, y, tip);
        }

        public static void ShowWithAutoClose(double x, double y, string tip, int delaySeconds)
        {
            TipBallWindow.ShowSelfWithAutoClose(x, y, tip, delaySeconds);
        }

        public static void ShowWithDelaySeconds(double x, double y, string tip, int delaySeconds)
        {
            TipBallWindow.ShowSelfWithDelayShow(x, y, tip, delaySeconds);
        }
    }
}
