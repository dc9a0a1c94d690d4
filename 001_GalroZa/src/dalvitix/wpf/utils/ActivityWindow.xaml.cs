using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace dalvitix.wpf.utils
{
    /// <summary>
    /// ActivityWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityWindow : Window
    {
        ActivityParams oActivityParams;
        Delegate_ActivityWindow_Closed closedCallback;
        Delegate_ActivityWindow_OpenUrl openUrlCallback;

        int RealPopW = 0;
        int RealPopH = 0;

        int realScreenWidth = 0;


        public ActivityWindow()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Creates a new window on every call; one-per-session limiting happens only in
        /// ActivityWindowUtil.
        /// </summary>
        public static void ShowInstance(ActivityParams vNoticeParams, Delegate_ActivityWindow_Closed closedCallback = null, Delegate_ActivityWindow_OpenUrl openUrlCallback = null)
        {
            ActivityWindow ins = new ActivityWindow();
            ins.closedCallback = closedCallback;
            ins.openUrlCallback = openUrlCallback;
            ins.oActivityParams = vNoticeParams;
            ins.descContent.Text = vNoticeParams.DescContent;
            ins.btnLeft.Content = vNoticeParams.LeftBtnTitle;
            ins.btnRight.Content = vNoticeParams.RightBtnTitle;
            ins.Show();
        }

        private void btnLeft_Click(object sender, RoutedEventArgs e)
        {
            // The literal "close" in LeftUrl closes the window instead of reporting the click.
            if (oActivityParams.LeftUrl == "close")
            {
                LeftBtnClosedWindow();
                return;
            }

            // The callback gets the activity ID, the delay-close flag and a 1/0 pair marking which
            // button was pressed. The window stays open after the callback returns.
            if (this.closedCallback != null)
            {
                this.closedCallback(oActivityParams.ActivityID, oActivityParams.IsDelayToClose, 1, 0);//点击左边按钮
                return;
            }
        }

        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
            // The literal "close" in RightUrl closes the window the same way as the left button.
            if (oActivityParams.RightUrl == "close")
            {
                LeftBtnClosedWindow();
                return;
            }

            if (this.closedCallback != null)
            {
                this.closedCallback(oActivityParams.ActivityID, oActivityParams.IsDelayToClose, 0, 1);//点击右边按钮
                return;
            }
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void LeftBtnClosedWindow()
        {
            this.Close();
        }



        private void window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fades Opacity to 0 over one second; the window itself is not closed by this.
        /// </summary>
        private void destroyWindow(object sender, EventArgs e)
        {
            var storyfadeOut = this.FindResource("fadeOutOnMouseLeave") as Storyboard;
            storyfadeOut.Begin(this);
        }


    }
}
