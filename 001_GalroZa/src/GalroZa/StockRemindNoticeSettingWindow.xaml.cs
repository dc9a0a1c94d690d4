/*
 * Code-behind for a dialog that edits the notice windows' foreground and background colour and
 * opacity. The window binds to a StockRemindNoticeSettingWindowContextData, whose properties read
 * and write the shared StockRemindNoticeSetting.Instance directly, with no copy kept. Every
 * change, whether a colour pick, an opacity edit or a reset, writes the setting and then calls
 * Save. Save persists the settings file and fires the app-wide update event. The context object
 * raises no change events, so a reset replaces it to make the bindings read the values again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalroZa.config;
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
            // The DataContext is set on Loaded rather than in the constructor, so bindings resolve
            // only once the window has loaded.
            this.DataContext = ContextData;
            HaveBeenLoaded = true;
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void StockRemindNoticeWinForegroudColor_ColorTaker_CurrentColorChanged(object sender, RoutedPropertyChangedEventArgs<SolidColorBrush> e)
        {
            // Color.ToString() gives the #AARRGGBB form; for example, opaque red becomes
            // "#FFFF0000". Save runs on every change event, so each event writes the file once.
            StockRemindNoticeSetting.Instance.StockRemindNoticeWinForegroudColor = e.NewValue.Color.ToString();
            StockRemindNoticeSettingWindowContextData.Save();
        }

        private void StockRemindNoticeWinBackgroundColor_ColorTaker_CurrentColorChanged(object sender, RoutedPropertyChangedEventArgs<SolidColorBrush> e)
        {
            // Uses the same #AARRGGBB string form and save-per-change as the foreground handler.
            StockRemindNoticeSetting.Instance.StockRemindNoticeWinBackgroundColor = e.NewValue.Color.ToString();
            StockRemindNoticeSettingWindowContextData.Save();
        }

        bool CancelClosing = false;

        private void MyResetting_Click(object sender, RoutedEventArgs e)
        {
            // The setting returns to its initial colours and opacities; a fresh context object is
            // then bound, so every bound value is read again.
            StockRemindNoticeSetting setting = StockRemindNoticeSetting.Instance;
            setting.StockRemindNoticeWinForegroudColor = StockRemindNoticeSetting.StockRemindNoticeWinForegroudColor_InitRawValue;
            setting.StockRemindNoticeWinForegroudOpacity = StockRemindNoticeSetting.StockRemindNoticeWinForegroudOpacity_InitRawValue;
            setting.StockRemindNoticeWinBackgroundColor = StockRemindNoticeSetting.StockRemindNoticeWinBackgroundColor_InitRawValue;
            setting.StockRemindNoticeWinBackgroundOpacity = StockRemindNoticeSetting.StockRemindNoticeWinBackgroundOpacity_InitRawValue;
            // Saving before rebinding means the file and the update event carry the initial values
            // before the new context object is read.
            StockRemindNoticeSettingWindowContextData.Save();
            ContextData = new StockRemindNoticeSettingWindowContextData();
            this.DataContext = ContextData;
        }

        public static void ShowSelf(System.Windows.Window owner)
        {
            StockRemindNoticeSettingWindow win = new StockRemindNoticeSettingWindow();
            win.Owner = owner;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the dialog closes, so the next line runs only after the
            // window is gone.
            win.ShowDialog();
            win.Owner = null;
        }
    }

    public class StockRemindNoticeSettingWindowContextData
    {
        public StockRemindNoticeSettingWindowContextData()
        {
        }

        /// <summary>
        /// Looked up on every access instead of being cached, so each read goes to the current
        /// Instance.
        /// </summary>
        private static StockRemindNoticeSetting Setting => StockRemindNoticeSetting.Instance;

        /// <summary>
        /// Returned straight from the setting with no notification, so a binding keeps the brush it
        /// first read until the DataContext is replaced.
        /// </summary>
        public SolidColorBrush StockRemindNoticeWinForegroud_SolidColorBrush => Setting.StockRemindNoticeWinForegroud_SolidColorBrush;

        public SolidColorBrush StockRemindNoticeWinBackground_SolidColorBrush => Setting.StockRemindNoticeWinBackground_SolidColorBrush;

        /// <summary>
        /// The sliders write the setting, which is then saved.
        /// </summary>
        public double StockRemindNoticeWinForegroudOpacity
        {
            get => Setting.StockRemindNoticeWinForegroudOpacity;
            set { Setting.StockRemindNoticeWinForegroudOpacity = value; Save(); }
        }

        public double StockRemindNoticeWinBackgroundOpacity
        {
            get => Setting.StockRemindNoticeWinBackgroundOpacity;
            set { Setting.StockRemindNoticeWinBackgroundOpacity = value; Save(); }
        }

        /// <summary>
        /// Saves the settings file and tells the notice windows.
        /// </summary>
        public static void Save()
        {
            // The file is written before the event fires, so listeners run only after the new
            // values have been saved.
            SystemManager.SaveSysSettingJsonCofing();
            AppEventManager.Fire_App_StockRemindNoticeWinUISetting_Updated();
        }
    }
}
