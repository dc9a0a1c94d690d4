using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using HandyControl.Controls;

using NLog;



namespace GalroZa
{
    /// <summary>
    /// StockRemindNoticeSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockRemindNoticeSettingWindow : HandyControl.Controls.Window
    {
        public StockRemindNoticeSettingWindow()
        {
            InitializeComponent();
        }

        StockRemindNoticeSettingWindowContextData ContextData  = new StockRemindNoticeSettingWindowContextData();
        bool HaveBeenLoaded = false;

        private void Window_ContentRendered(object sender, EventArgs e)
        {

        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The data context is set on Loaded rather than in the constructor, so bindings
            // resolve only once the window is loaded.
            this.DataContext = ContextData;
            HaveBeenLoaded = true;
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void StockRemindNoticeWinForegroudColor_ColorTaker_CurrentColorChanged(object sender, RoutedPropertyChangedEventArgs<SolidColorBrush> e)
        {
        }

        private void StockRemindNoticeWinBackgroundColor_ColorTaker_CurrentColorChanged(object sender, RoutedPropertyChangedEventArgs<SolidColorBrush> e)
        {
        }

        bool CancelClosing = false;

        private void MyResetting_Click(object sender, RoutedEventArgs e)
        {
            // Reset builds a fresh context object and rebinds, so every bound value returns to the
            // defaults of a newly constructed context rather than being edited field by field.
            ContextData = new StockRemindNoticeSettingWindowContextData();
            this.DataContext = ContextData;
        }

        /// <summary>
        /// Modal: ShowDialog blocks until the dialog closes, after which the owner link is cleared.
        /// </summary>
        public static void ShowSelf(System.Windows.Window owner)
        {
            StockRemindNoticeSettingWindow win = new StockRemindNoticeSettingWindow();
            win.Owner = owner;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.ShowDialog();
            win.Owner = null;
        }
    }

    public class StockRemindNoticeSettingWindowContextData
    {
        public StockRemindNoticeSettingWindowContextData()
        {
        }
    }
}
