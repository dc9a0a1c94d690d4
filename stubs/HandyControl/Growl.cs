// Stand-in for HandyControl's Growl: shows the message in a small topmost window near the
// bottom right of the screen that closes itself after a few seconds. Needs no registered panel.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace HandyControl.Controls
{
    public static class Growl
    {
        public static void Info(string message) => Show(message, Brushes.SeaGreen);

        public static void Error(string message) => Show(message, Brushes.IndianRed);

        private static void Show(string message, Brush background)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
            {
                return;
            }
            dispatcher.BeginInvoke(new Action(() =>
            {
                var toast = new System.Windows.Window
                {
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    Topmost = true,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    Background = background,
                    Content = new TextBlock { Text = message, Foreground = Brushes.White, Margin = new Thickness(16, 10, 16, 10), MaxWidth = 360, TextWrapping = TextWrapping.Wrap },
                };
                toast.Loaded += (s, e) =>
                {
                    toast.Left = SystemParameters.WorkArea.Right - toast.ActualWidth - 16;
                    toast.Top = SystemParameters.WorkArea.Bottom - toast.ActualHeight - 16;
                };
                var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
                timer.Tick += (s, e) => { timer.Stop(); toast.Close(); };
                toast.Show();
                timer.Start();
            }));
        }
    }
}
