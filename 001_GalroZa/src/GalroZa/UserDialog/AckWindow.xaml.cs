using System.Windows;
using System.Windows.Controls;
using System;

namespace GalroZa.UserDialog
{
    public partial class AckWindow : HandyControl.Controls.Window
    {
        private AckWindowContextData aCK_Context;
        private string aotuCancelActionTitle;
        private string aotuAckActionTitle;
        private string realCancelActionTitle;
        private string realAckActionTitle;
        private Action cancelCallback;
        private Action ackCallback;
        private bool blockClose;

        public AckWindow()
        {
            // All caption fields start as empty strings, never null.
            aotuCancelActionTitle = string.Empty;
            realCancelActionTitle = string.Empty;
            aotuAckActionTitle = string.Empty;
            realAckActionTitle = string.Empty;
            // Closing starts blocked; only code that clears this flag allows the window to close.
            blockClose = true;
            this.InitializeComponent();
        }

        /// <summary>
        /// Overload with no captions; the other overload takes explicit cancel and confirm
        /// captions.
        /// </summary>
        public static void ShowSelf(Window win, string title, string content, Action cancelCallback = null, Action ackCallback = null)
        {
        }

        /// <summary>
        /// Both callbacks are optional and default to null.
        /// </summary>
        public static void ShowSelf(Window win, string title, string content, string cancelActionTitle, string ackActionTitle, Action cancelCallback = null, Action ackCallback = null)
        {
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }
        private void newWin_Loaded(object sender, EventArgs e)
        {
        }
        private void newWin_Closed(object sender, EventArgs e)
        {
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Window_MouseDown(object sender, RoutedEventArgs e)
        {
        }
    }
}
