/*
 * Shows a small tip window centred on a screen point, in one of three ways: at once, at once with
 * a timed close, or only after a delay. Each static entry point creates its own window and fills
 * it through SetUI after Show. Failures while creating a window are logged and swallowed.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;

namespace dalvitix.wpf.utils
{
    /// <summary>
    /// TipBallWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TipBallWindow : Window
    {
        double previousX;
        double previousY;
        string previousTipContent;

        public TipBallWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定一个固定坐标显示
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetUI(double x, double y,string tip)
        {
            // Centres the window on the given point. For example, x 500 with Width 40 gives Left
            // 480.
            this.Left = x - this.Width/2;
            this.Top = y - this.Height/2;

            // A null or empty tip shows "!" in the ball, while the tooltip keeps the tip as given.
            this.txbTip.Text = string.IsNullOrEmpty(tip) ? "!" : tip;
            this.ToolTip = tip;
            previousX = x;
            previousY = y;
            previousTipContent = tip;
        }

        public static TipBallWindow ShowSelf(double x, double y, string tip)
        {
            try
            {
                TipBallWindow oTipBallWindow = new TipBallWindow();
                oTipBallWindow.Show();
                oTipBallWindow.SetUI(x, y, tip);

                return oTipBallWindow;
            }
            catch (Exception e)
            {
                // Returns null after logging, so callers must allow for getting no window.
                Logger.Error("TIPS", e.ToString());
                return null;
            }
        }

        public static void ShowSelfWithAutoClose(double x, double y, string tip,int delaySeconds)
        {
            TipBallWindow tipBallWindow = ShowSelf(x, y, tip);
            var dispatcherTimerShowCornerTip = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimerShowCornerTip.Tick += (o, t) =>
            {
                // ShowSelf may have returned null, in which case the timer only stops itself.
                if(tipBallWindow != null)
                    tipBallWindow.Close();

                dispatcherTimerShowCornerTip.Stop();
            };
            // Takes whole seconds only. For example, 90 gives one minute thirty seconds.
            dispatcherTimerShowCornerTip.Interval = new TimeSpan(0, 0, delaySeconds); // 时间间隔为预定延迟
            dispatcherTimerShowCornerTip.Start();
        }

        public static void ShowSelfWithDelayShow(double x, double y, string tip, int delaySeconds)
        {
            var dispatcherTimerShowCornerTip = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimerShowCornerTip.Tick += delegate
            {
                // Stopped first so that the tip is created once, not on every interval.
                dispatcherTimerShowCornerTip.Stop();

                try
                {
                    // No reference to this window is kept or returned, so nothing here closes it
                    // later.
                    TipBallWindow oTipBallWindow = new TipBallWindow();
                    oTipBallWindow.Show();
                    oTipBallWindow.SetUI(x, y, tip);
                }
                catch (Exception e)
                {
                    Logger.Error("TIPS", e.ToString());
                }
            };
            dispatcherTimerShowCornerTip.Interval = new TimeSpan(0, 0, delaySeconds); // 时间间隔为预定延迟
            dispatcherTimerShowCornerTip.Start();
        }
    }
}
