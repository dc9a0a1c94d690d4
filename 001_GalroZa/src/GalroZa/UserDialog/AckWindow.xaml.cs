/*
 * Shows a modal confirmation dialog with a title, a message and two buttons, and reports the
 * choice through optional callbacks. ShowSelf fills the fields and an AckWindowContextData bound
 * as DataContext, then blocks in ShowDialog. Loaded puts the stored labels on the buttons. Closed
 * runs the cancel callback, so closing by any route other than OK counts as a cancel. OK clears
 * that callback, closes the window, then runs the ack callback.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System;

namespace GalroZa.UserDialog
{
    public partial class AckWindow : HandyControl.Controls.Window
    {
        private AckWindowContextData ackContext;
        private string autoCancelActionTitle;
        private string autoAckActionTitle;
        private string realCancelActionTitle;
        private string realAckActionTitle;
        private Action cancelCallback;
        private Action ackCallback;
        private bool blockClose;

        public AckWindow()
        {
            autoCancelActionTitle = string.Empty;
            realCancelActionTitle = string.Empty;
            autoAckActionTitle = string.Empty;
            realAckActionTitle = string.Empty;
            blockClose = true;
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes fixed default labels for the two buttons.
        /// </summary>
        public static void ShowSelf(Window win, string title, string content, Action cancelCallback = null, Action ackCallback = null)
        {
            ShowSelf(win, title, content, "取消", "确定", cancelCallback, ackCallback);
        }

        /// <summary>
        /// ShowDialog is called last, so every field is set before Loaded and Closed read them, and
        /// both callbacks run from this window's handlers before the call returns.
        /// </summary>
        public static void ShowSelf(Window win, string title, string content, string cancelActionTitle, string ackActionTitle, Action cancelCallback = null, Action ackCallback = null)
        {
            AckWindow newWin = new AckWindow();
            newWin.ackContext = new AckWindowContextData { Title = title, Content = content };
            newWin.DataContext = newWin.ackContext;
            newWin.realCancelActionTitle = cancelActionTitle;
            newWin.realAckActionTitle = ackActionTitle;
            newWin.cancelCallback = cancelCallback;
            newWin.ackCallback = ackCallback;
            newWin.Owner = win;
            // Without an owner the dialog centers on the screen instead.
            newWin.WindowStartupLocation = win != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            newWin.ShowDialog();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closed runs the cancel callback.
            Close();
        }
        private void newWin_Loaded(object sender, EventArgs e)
        {
            btnCancel.Content = realCancelActionTitle;
            btnOK.Content = realAckActionTitle;
            // An empty cancel title leaves only the OK button.
            btnCancel.Visibility = string.IsNullOrEmpty(realCancelActionTitle) ? Visibility.Collapsed : Visibility.Visible;
        }
        private void newWin_Closed(object sender, EventArgs e)
        {
            cancelCallback?.Invoke();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Action callback = ackCallback;
            // Cleared first, so closing after OK does not also run the cancel callback.
            cancelCallback = null;
            Close();
            // Runs after Close, so the callback sees the dialog already closed.
            callback?.Invoke();
        }
        private void Window_MouseDown(object sender, RoutedEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
