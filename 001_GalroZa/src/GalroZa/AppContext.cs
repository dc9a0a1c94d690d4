/*
 * Holds app-wide static state shared by the windows: tray icon, main and boot windows, SQLite
 * helper, settings, login session and the results of the last availability check. DoCheckCanUse
 * makes two server calls in order. Online first stores G_DeviceID, then CheckCanUse sets
 * G_IsCanUse. A failed request throws out of the method and leaves G_IsCanUse false. PushException
 * logs errors through NLog.
 */
using System;
using System.Diagnostics;
using System.Windows;
using NLog;
using GalroZa.config;
using GalroZa.enties;
using dalvitix.serverapi;
using dalvitix.utils;

namespace GalroZa
{
    public class AppContext
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        public static System.Windows.Forms.NotifyIcon gNotifyIcon;

        public static Window gBootWindow;

        public static MainWindow gMainWindow;
        public static SQLiteHelper gSQLiteHelper;
        public static long AppStartAtTimeWithSeconds;
        public static bool IsCanDoTask_DoCheckCanUse = true;
        //默认隐藏
        public static bool IsVisible_LoginWindow;
        public static bool IsVisible_ShowCertWindow;

        public static ContextSetting G_ContextSetting;
        public static SpriteSettingInfo G_SpriteSetting;
        public static HotKeySetting G_HotKeySetting;
        public static bool G_IsContextSettingInit;
        public static SessionInfo G_SessionInfo;//登录会话
        public static int G_DeviceID;//服务器分配的设备ID（OnlineMessage）
        public static bool G_IsCanUse;//最近一次检查是否可用
        /// <summary>
        /// Created once at type initialisation, so every reader shares this one instance.
        /// </summary>
        public static MainWindowDataContext mainWindowContextData = new MainWindowDataContext();

        public static bool IsWinSimple;

        public static bool IsStopStockApi;//停止股票云平台获取股票名字等数据


        /// <summary>
        /// 检查是否可用：上线（OnlineMessage）后检查（CheckCanUseMessage），DealType 为 0 时可用；
        /// 不可用时通过 FireCheckCanUseWindow 显示原因，需要登录时 Fire_App_ToWxLogin。服务器出错时抛出异常
        /// </summary>
        public static bool DoCheckCanUse()
        {
            // 检查中及请求出错时均为不可用
            G_IsCanUse = false;
            // Online must come first because its reply supplies G_DeviceID; if it throws,
            // G_DeviceID keeps its previous value.
            var online = ApiManager.PostData_WithEncryption<OnlineMessage.ReqMsg, OnlineMessage.RspMsg>(
                new OnlineMessage.ReqMsg { OsCaption = HardwareUtil.GetOsCaption(), AppSrcType = AppSrcType }, OnlineMessage.ApiUrl);
            G_DeviceID = online.DeviceID;
            var rsp = ApiManager.PostData_WithEncryption<CheckCanUseMessage.ReqMsg, CheckCanUseMessage.RspMsg>(
                new CheckCanUseMessage.ReqMsg { AppSrcType = AppSrcType }, CheckCanUseMessage.ApiUrl);
            // Any nonzero DealType counts as unusable, e.g. DealType 2 gives false and raises the
            // check window.
            G_IsCanUse = rsp.DealType == 0;
            if (G_IsCanUse)
            {
                return true;
            }
            AppEventManager.FireCheckCanUseWindow(CheckCanUseWindowContextData.From(rsp));
            // Only a value of 1 sends the user to login; any other value just shows the check
            // window.
            if (rsp.IsToWxLogin == 1)
            {
                AppEventManager.Fire_App_ToWxLogin(false);
            }
            return false;
        }

        /// <summary>
        /// Sent in both check requests and shown on AboutWindow's source label.
        /// </summary>
        public const int AppSrcType = 1;//程序来源类型

        public static void PushException(Exception e)
        {
            // Logs at Error level, with the message on the first line and the stack trace after
            // it.
            log.Error(e.Message + "\n" + e.StackTrace);
        }
    }
}
