/*
 * Shows a modal yes/no dialog owned by the caller's window and reports the answer through optional
 * callbacks. ShowSelf copies the title, text and callbacks into a new instance before ShowDialog.
 * The Loaded handler then hands the title and text to the bindings through a
 * YesNoWindowContextData. The Ack button runs the ack callback and sets ret before closing, so the
 * Closed handler calls the cancel callback only when the dialog was left some other way, such as
 * the Cancel button or the title bar.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalroZa.UserDialog
{
    /// <summary>
    /// YesNoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class YesNoWindow : HandyControl.Controls.Window
    {
        YesNoWindowContextData m_YesNoWindow_ContextData = new YesNoWindowContextData();

        string m_Title = "";
        string m_Content = "";

        Action m_cancelCallback;
        Action m_ackCallback;


        bool win_load_ok = false;

        /// <summary>
        /// True only after Ack; the Closed handler reads it to decide whether the cancel callback
        /// fires.
        /// </summary>
        bool ret = false;


        public YesNoWindow()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Blocks until the dialog closes. Any exception thrown while it is shown is logged, not
        /// passed on to the caller.
        /// </summary>
        public static void ShowSelf(
            Window win,
            string title,
            string content,
            Action cancelCallback = null,
            Action ackCallback = null)
        {
            YesNoWindow win_YesNoWindow = new YesNoWindow();
            win_YesNoWindow.Owner = win;
            win_YesNoWindow.m_Title = title;
            win_YesNoWindow.m_Content = content;
            win_YesNoWindow.m_cancelCallback = cancelCallback;
            win_YesNoWindow.m_ackCallback = ackCallback;


            try
            {
                win_YesNoWindow.ShowDialog();
            }
            catch (Exception excp)
            {
                AppContext.PushException(excp);
            }

        }


        private void Win_YesNoWindow_Loaded(object sender, RoutedEventArgs e)
        {
            m_YesNoWindow_ContextData.Title = m_Title;
            m_YesNoWindow_ContextData.Content = m_Content;
            // Set after the values: the data raises no change events, so bindings read it once.
            this.DataContext = m_YesNoWindow_ContextData;
            win_load_ok = true;
        }

        private void Win_YesNoWindow_Closed(object sender, EventArgs e)
        {
            if (m_cancelCallback != null && (this.ret == false))
            {
                m_cancelCallback();
            }
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_Ack_Click(object sender, RoutedEventArgs e)
        {
            m_ackCallback?.Invoke();
            // Set before Close so that the Closed handler already sees it and skips the cancel
            // callback.
            this.ret = true;
            this.Close();
        }


    }

    /// <summary>
    /// Plain holder for the dialog's bound text; both values start empty, not null.
    /// </summary>
    public class YesNoWindowContextData
    {
        private string m_Title = "";
        public string Title { get => m_Title; set => m_Title = value; }

        private string m_Content = "";
        public string Content { get => m_Content; set => m_Content = value; }


    }

}
