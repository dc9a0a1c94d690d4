using System;
using System.Diagnostics;
using System.Windows;
using NLog;
using GalroZa.config;
using GalroZa.enties;

namespace GalroZa
{
    /// <summary>
    /// Process-wide state shared through static fields; nothing here synchronises access, so
    /// readers and writers must agree on the thread they use.
    /// </summary>
    public class AppContext
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        public static System.Windows.Forms.NotifyIcon gNotifyIcon;

        public static Window gBootWindow;

        public static MainWindow gMainWindow;
        public static SQLiteHelper gSQLiteHelper;
        public static long AppStartAtTimeWithSeconds;
        /// <summary>
        /// Starts true, so the check task may run until something clears it.
        /// </summary>
        public static bool IsCanDoTask_DoCheckCanUse = true;
        //默认隐藏
        public static bool IsVisible_LoginWindow;
        public static bool IsVisible_ShowCertWindow;

        public static ContextSetting G_ContextSetting;
        public static SpriteSettingInfo G_SpriteSetting;
        public static HotKeySetting G_HotKeySetting;
        public static bool G_IsContextSettingInit;
        public static MainWindowDataContext mainWindowContextData = new MainWindowDataContext();

        public static bool IsWinSimple;

        public static bool IsStopStockApi;//停止股票云平台获取股票名字等数据


        /// <summary>
        /// Logs only the top-level message and stack trace; inner exceptions are not written.
        /// </summary>
        public static void PushException(Exception e)
        {
            log.Error(e.Message + "\n" + e.StackTrace);
        }
    }
}
