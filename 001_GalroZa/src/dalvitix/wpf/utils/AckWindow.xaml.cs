using System;
using System.Windows;

namespace dalvitix.wpf.utils
{
    /// <summary>
    /// 消息框：一条消息与一个确认按钮，关闭时回调
    /// </summary>
    public partial class AckWindow : Window
    {
        /// <summary>
        /// May stay null: Window_Closed skips the call then.
        /// </summary>
        public Delegate_AckWindow_Closed causedCallback;

        public AckWindow()
        {
            InitializeComponent();
        }

        private void topActionBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            causedCallback?.Invoke();
        }
    }
}
