/*
 * The settings window hides behind the opacity overlay instead of closing, unless the Close button
 * was used. The Hide button, the hide menu item and a close attempt all hide the window and pass
 * its current bounds to OpacityShadowWindow.ShowOneInstance. The overlay later opens a fresh
 * SettingWindow through ShowSelf. Each time the window becomes visible after being hidden, it asks
 * the stock manager to refresh. Only a Close button press marks the manager as exiting and shuts
 * down the application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GalroZa
{
    /// <summary>
    /// SettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettingWindow : HandyControl.Controls.Window
    {
        SettingWindowContextData _ContextData = new SettingWindowContextData();

        /// <summary>
        /// Set only by the Close button. While it is false, Window_Closed turns a close into a
        /// hide.
        /// </summary>
        bool IsClosed = false;

        /// <summary>
        /// Makes sure one refresh happens per hidden-to-visible change, not on every visibility
        /// event.
        /// </summary>
        bool _IsActivated = false;

        public SettingWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Name == "Button_Hide")
            {
                this.Hide();

                OpacityShadowWindow.ShowOneInstance(this.Left, this.Top, this.ActualWidth, this.ActualHeight);
            }
            else if (btn.Name == "Button_Close")
            {
                IsClosed = true;
                this.Close();
            }
        }

        public static void ShowSelf(Window owner)
        {

            // Each call builds a new window with its own fresh context data instance.
            SettingWindow win = new SettingWindow();
            win.Owner = owner;
            win.DataContext = win._ContextData;
            win.Show();
            win.WindowState = WindowState.Normal;
        }

        void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                if (!_IsActivated)
                {
                    StockHelper.StockManager.Instance.Refresh(0);
                    _IsActivated = true;
                }
            }
            else
            {
                if (_IsActivated)
                {
                    _IsActivated = false;
                }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (IsClosed == false)
            {
                // Raised as Closing: the close is cancelled and the window hidden instead.
                ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
                this.Hide();

                OpacityShadowWindow.ShowOneInstance(this.Left, this.Top, this.ActualWidth, this.ActualHeight);
                return;
            }

            // The stock manager is flagged before the message box and the shutdown.
            StockHelper.StockManager.Instance.IsExiting = true;
            MessageBox.Show("안녕히 가십시요");
            App.Current.Shutdown();
        }

        private void MenuItem_Hide_Click(object sender, RoutedEventArgs e)
        {
            // Passes the Button_Hide control as sender so that the name check in Button_Click
            // takes the hide branch.
            Button_Click(Button_Hide, e);
        }
    }
}
