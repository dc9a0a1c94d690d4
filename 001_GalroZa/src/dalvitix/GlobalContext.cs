using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Threading;
using dalvitix.lib;
using GalroZa;
using AppContext = GalroZa.AppContext;

namespace dalvitix
{
    /// <summary>
    /// 全局上下文：已打开的网页窗口、网页脚本宿主对象
    /// </summary>
    public static class GlobalContext
    {
        public static List<GalroZa.WebWindow> currentWindows = new List<GalroZa.WebWindow>();

        /// <summary>
        /// 网页脚本中的 "wx" 对象
        /// </summary>
        public static HeadHost headHost = new HeadHost();

        /// <summary>
        /// 保存登录会话（AppContext.G_SessionInfo）并通知会话已改变
        /// </summary>
        public static void LoadUserData()
        {
            SystemManager.SaveSysSettingJsonCofing();
            AppEventManager.Fire_App_NotifyUserSessionChanged();
            EventManager.Fire_App_NotifyUserSessionChanged();
        }

        /// <summary>
        /// 显示主窗口；尚未确认可用时先检查（AppContext.DoCheckCanUse），不可用则不显示。
        /// 主窗口首次显示时开始每 30 分钟复查
        /// </summary>
        public static void ShowMainWindow()
        {
            // The check runs only while the app is not yet marked usable.
            if (!AppContext.G_IsCanUse && !AppContext.DoCheckCanUse())
            {
                return;
            }
            // This is set even when the app was already usable.
            AppContext.IsCanDoTask_DoCheckCanUse = true;
            if (AppContext.gMainWindow == null)
            {
                AppContext.gMainWindow = new MainWindow();
                // Other windows take their position from Application.MainWindow.
                System.Windows.Application.Current.MainWindow = AppContext.gMainWindow;

                // 定时复查是否可用
                var checkTimer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(30) };
                checkTimer.Tick += (s, e) => AppEventManager.Fire_App_ToCheckCanUse();
                checkTimer.Start();
            }
            AppContext.gMainWindow.ShowMyForm(false);
        }

        public static void ChangeText(TextBlock textBlock, Func<string> getText)
        {
            // Invoke blocks until the text is set, and getText runs on the UI thread.
            textBlock.Dispatcher.Invoke(() => textBlock.Text = getText());
        }
    }
}
