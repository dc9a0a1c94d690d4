/*
 * Shows an acknowledgement message with one action button. With a parent window it opens as an
 * owned modal dialog centred over that parent. Without one it opens as a non-modal, topmost window
 * centred on the screen, and the call returns at once.
 */
using System.Windows;

namespace dalvitix.wpf.utils
{
    public class AckWindowUtil
    {
        public static void ShowAckWindow(string msg,string ackActionTitle,Window parentWindow = null, Delegate_AckWindow_Closed closedCallback = null)
        {
            var ackWindow = new AckWindow();
            ackWindow.txtMsg.Text = msg;
            ackWindow.topActionBtn.Content = ackActionTitle;
            
            ackWindow.causedCallback = closedCallback;

            if(parentWindow != null)
            {
                ackWindow.Owner = parentWindow;
                // The window is centred on the parent by hand. For example, a parent with Left 100
                // and ActualWidth 800 and an ack window with Width 400 give Left 100 + (800 - 400)
                // / 2 = 300.
                ackWindow.Left = parentWindow.Left + (parentWindow.ActualWidth - ackWindow.Width) / 2;
                ackWindow.Top = parentWindow.Top + (parentWindow.ActualHeight - ackWindow.Height) / 2;
                ackWindow.ShowDialog();
                return;
            }

            ackWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            ackWindow.Topmost = true;//存在问题：会导致遮挡微信窗口
            ackWindow.Show();
            ackWindow.Activate();
        }
    }
}
