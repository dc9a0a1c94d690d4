/*
 * Shows a non-modal activity popup driven by an ActivityParams. ShowInstance stores the parameters
 * and callbacks, fills the text and button titles, then shows the window. window_Loaded applies
 * size, position, image, fonts and button layout from the same parameters. A click closes the
 * window for the "close" URL, otherwise goes to the closed callback if one is set, otherwise
 * passes the URL to the open-URL callback. With delayed close on, a timer fades the window out and
 * closes it a second later.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace dalvitix.wpf.utils
{
    /// <summary>
    /// ActivityWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityWindow : Window
    {
        /// <summary>
        /// ShowInstance sets this before calling Show, and window_Loaded and both click handlers
        /// read it without a null check.
        /// </summary>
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
            if (oActivityParams.LeftUrl == "close")
            {
                LeftBtnClosedWindow();
                return;
            }

            if (this.closedCallback != null)
            {
                // When a closed callback is present it takes the click, and the left URL is not
                // opened here. The last two arguments mark which button was pressed: 1, 0 for
                // left.
                this.closedCallback(oActivityParams.ActivityID, oActivityParams.IsDelayToClose, 1, 0);//点击左边按钮
                return;
            }
            this.openUrlCallback?.Invoke(oActivityParams.LeftUrl);
        }

        private void btnRight_Click(object sender, RoutedEventArgs e)
        {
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
            this.openUrlCallback?.Invoke(oActivityParams.RightUrl);
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            ActivityParams p = oActivityParams;
            // A configured size of zero or less falls back to the window's own Width and Height.
            // The chosen values are written back so that positioning uses them.
            RealPopW = p.WinWidth > 0 ? p.WinWidth : (int)Width;
            RealPopH = p.WinHeight > 0 ? p.WinHeight : (int)Height;
            Width = RealPopW;
            Height = RealPopH;
            // ShowPosition 1: bottom right of the work area; otherwise centred.
            Rect area = SystemParameters.WorkArea;
            realScreenWidth = (int)area.Width;
            // For example, a 1920 by 1040 work area at 0,0 with a 400 by 300 popup gives Left 1520
            // and Top 740 for position 1, otherwise Left 760 and Top 370.
            Left = p.ShowPosition == 1 ? area.Right - RealPopW : area.Left + (realScreenWidth - RealPopW) / 2;
            Top = p.ShowPosition == 1 ? area.Bottom - RealPopH : area.Top + (area.Height - RealPopH) / 2;

            // Only an absolute URI is loaded; an empty, relative or malformed value hides the
            // image instead.
            if (!string.IsNullOrEmpty(p.ImageContent) && Uri.TryCreate(p.ImageContent, UriKind.Absolute, out Uri imageUri))
            {
                imageContent.Source = new BitmapImage(imageUri);
            }
            else
            {
                imageContent.Visibility = Visibility.Collapsed;
            }
            if (p.DescContentHeight > 0)
            {
                descContent.Height = p.DescContentHeight;
            }
            if (p.DescContentFontSize > 0)
            {
                descContent.FontSize = p.DescContentFontSize;
            }
            descContent.TextAlignment = p.IsDescContentTextAlignmentCenter == 1 ? TextAlignment.Center : TextAlignment.Left;
            foreach (Button btn in new[] { btnLeft, btnRight })
            {
                if (p.BtnHeight > 0)
                {
                    btn.Height = p.BtnHeight;
                }
                if (p.BtnTitleFontSize > 0)
                {
                    btn.FontSize = p.BtnTitleFontSize;
                }
                // A button without a title is not shown.
                btn.Visibility = string.IsNullOrEmpty(btn.Content as string) ? Visibility.Collapsed : Visibility.Visible;
            }
            // Two visible buttons give 2 columns and one gives 1. With none visible, the zero
            // count is raised to 1.
            ugBtnGroup.Columns = Math.Max(1, (btnLeft.Visibility == Visibility.Visible ? 1 : 0) + (btnRight.Visibility == Visibility.Visible ? 1 : 0));

            if (p.IsDelayToClose == 1 && p.DelayCloseSeconds > 0)
            {
                // Fades out after the delay, then closes.
                delayCloseTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(p.DelayCloseSeconds) };
                delayCloseTimer.Tick += (s, args) =>
                {
                    delayCloseTimer.Stop();
                    destroyWindow(s, args);
                    // The field is replaced by the one-second timer so that window_Closed stops
                    // whichever timer is current. This second timer does not stop itself and
                    // relies on that.
                    delayCloseTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                    delayCloseTimer.Tick += (s2, args2) => Close();
                    delayCloseTimer.Start();
                };
                delayCloseTimer.Start();
            }
        }

        DispatcherTimer delayCloseTimer;

        private void LeftBtnClosedWindow()
        {
            this.Close();
        }



        private void window_Closed(object sender, EventArgs e)
        {
            // Keeps a pending fade or close tick from firing after the window has already closed.
            delayCloseTimer?.Stop();
            closedCallback = null;
            openUrlCallback = null;
        }

        private void destroyWindow(object sender, EventArgs e)
        {
            var storyfadeOut = this.FindResource("fadeOutOnMouseLeave") as Storyboard;
            // Only starts the fade; the actual close is left to the one-second timer set up in
            // window_Loaded.
            storyfadeOut.Begin(this);
        }


    }
}
