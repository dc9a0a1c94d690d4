/*
 * Starts the application on the UI thread. It records the start time, binds both event hubs
 * (AppEventManager and EventManager) to the UI synchronization context and routes unhandled
 * exceptions to AppContext.PushException. It then loads settings, opens the SQLite database,
 * builds the tray icon and service provider, and subscribes the message, login, hide and show
 * handlers. Only after that does it ask the server whether the program may be used, and it shows
 * the main window only when that check passes. Windows hidden by hideAll are kept in hiddenWindows
 * until showAll restores them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using dalvitix;
using dalvitix.wpf.utils;
using System.Threading;
using System.Threading.Tasks;
using dalvitix.utils;
using System.Windows;

namespace GalroZa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 主窗口、账户信息等共享对象
        /// </summary>
        public static IServiceProvider ServiceProvider { get; private set; }

        bool wheelButtonIsDown = false;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // WinForms styling serves the tray icon's context menu, so it is set here, before
            // initNotifyIcon creates any WinForms control.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            init();
        }

        void init()
        {
            // Start time is stored as Unix seconds.
            AppContext.AppStartAtTimeWithSeconds = DateTimeUtil.GetNowToUnixTimeSeconds();
            // Startup runs on the UI thread, whose context both hubs post to.
            AppEventManager.MainSynchronizationContext = SynchronizationContext.Current;
            EventManager.MainSynchronizationContext = SynchronizationContext.Current;
            // This handler only logs; an exception that reaches the AppDomain still ends the
            // process.
            AppDomain.CurrentDomain.UnhandledException += Application_Terminating;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            SystemManager.LoadSysSettingJsonCofing();
            // Either hub may request a settings save, so the same save method is subscribed to
            // both.
            AppEventManager.Event_App_ToSaveContextSetting += SystemManager.SaveSysSettingJsonCofing;
            EventManager.Event_App_ToSaveContextSetting += SystemManager.SaveSysSettingJsonCofing;
            AppContext.gSQLiteHelper = new SQLiteHelper(SystemManager.GetDataFilePath("data.db"));

            // Must follow LoadSysSettingJsonCofing, because the tray icon reads IsShowInTraybar
            // from the loaded settings.
            initNotifyIcon();

            // The transient factory returns whatever AppContext.gMainWindow holds at resolve time,
            // while MineViewModel is built here once and shared.
            ServiceProvider = new ServiceCollection()
                .AddTransient(_ => AppContext.gMainWindow)
                .AddSingleton(new MineViewModel())
                .BuildServiceProvider();

            AppEventManager.EventShowMsg += showMsg;
            EventManager.EventShowMsg += showMsg;
            AppEventManager.EventCheckCanUseWindow += contextData =>
            {
                // 不可用：显示原因，关闭后若无主窗口、登录窗口显示则退出
                CheckCanUseWindow.ShowSelf(null, contextData);
                // After the explanation window closes, the program exits unless the main window or
                // a login window is still visible.
                OtherHelper.GetExistWindow<CheckCanUseWindow>(null).Closed += (s, e) => exitIfNothingShown();
            };
            AppEventManager.Event_App_ToWxLogin += isFromMainWindowMenu =>
            {
                // Only one login window may exist; a second request is ignored.
                if (Windows.OfType<LoginWindow>().Any())
                {
                    return;
                }
                var loginWindow = new LoginWindow();
                loginWindow.Closed += (s, e) => exitIfNothingShown();
                loginWindow.ShowSelf(isFromMainWindowMenu);
            };
            AppEventManager.Event_App_ToCheckCanUse += checkCanUseAgain;
            AppEventManager.EventHideAll += hideAll;
            EventManager.EventHideAll += hideAll;
            AppEventManager.EventShowAll += showAll;
            EventManager.EventShowAll += showAll;

            // All handlers are subscribed first, so the message box that checkCanUse fires on a
            // server error already has its showMsg subscriber.
            if (!checkCanUse())
            {
                // On failure the main window is never shown; with a server error, confirming the
                // message box shuts down.
                return;
            }
            // The main window registers the hotkeys and starts the keyboard hook once loaded.
            GlobalContext.ShowMainWindow();
        }

        /// <summary>
        /// 服务器出错时提示后退出
        /// </summary>
        bool checkCanUse()
        {
            try
            {
                return AppContext.DoCheckCanUse();
            }
            catch (Exception e)
            {
                AppContext.PushException(e);
                // The inner exception's message is preferred when present, and isExit is true so
                // confirming exits.
                AppEventManager.FireShowMsg("无法连接服务器：" + (e.InnerException ?? e).Message, "退出", true, null);
                return false;
            }
        }

        void checkCanUseAgain()
        {
            // A failed recheck clears the flag, so later calls skip the server check until
            // something sets it again.
            if (AppContext.IsCanDoTask_DoCheckCanUse && !checkCanUse())
            {
                AppContext.IsCanDoTask_DoCheckCanUse = false;
                AppEventManager.Fire_MainWindow_ToHide();
            }
        }

        /// <summary>
        /// 消息框：有 url 时确认后打开，isExit 时确认后退出程序
        /// </summary>
        void showMsg(string msg, string ackActionTitle, bool isExit, string url)
        {
            // The callback runs on confirmation; with both a url and isExit, the url opens before
            // shutdown.
            AckWindowUtil.ShowAckWindow(msg, ackActionTitle, null, () =>
            {
                if (!string.IsNullOrEmpty(url))
                {
                    // UseShellExecute makes the url open in the system's default handler.
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                }
                if (isExit)
                {
                    Shutdown();
                }
            });
        }

        /// <summary>
        /// Filled by hideAll and emptied by showAll.
        /// </summary>
        readonly List<Window> hiddenWindows = new List<Window>();

        /// <summary>
        /// 隐藏程序的全部窗口，showAll 时再显示
        /// </summary>
        void hideAll()
        {
            foreach (Window window in Windows)
            {
                // Only visible windows are recorded, so a repeated hideAll adds no duplicates and
                // windows that were already hidden stay hidden.
                if (window.IsVisible)
                {
                    hiddenWindows.Add(window);
                    window.Hide();
                }
            }
        }

        void showAll()
        {
            // Only windows still open come back; the main window only while the last check passed.
            foreach (Window window in hiddenWindows.Where(w => Windows.OfType<Window>().Contains(w) && (w != AppContext.gMainWindow || AppContext.G_IsCanUse)))
            {
                window.Show();
            }
            // Windows skipped above are dropped too, so a later showAll will not bring them back.
            hiddenWindows.Clear();
        }

        void exitIfNothingShown()
        {
            // A null main window counts as not shown.
            if (AppContext.gMainWindow?.IsVisible != true && !Windows.OfType<LoginWindow>().Any(w => w.IsVisible))
            {
                Shutdown();
            }
        }

        /// <summary>
        /// 托盘图标：双击显示主窗口，菜单显示/退出；是否显示跟随设置
        /// </summary>
        void initNotifyIcon()
        {
            var notifyIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Environment.ProcessPath),
                Text = "GalroZa",
                Visible = AppContext.G_ContextSetting.IsShowInTraybar,
                ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(),
            };
            notifyIcon.DoubleClick += (s, e) => AppEventManager.Fire_MainWindow_ToShow();
            notifyIcon.ContextMenuStrip.Items.Add("显示", null, (s, e) => AppEventManager.Fire_MainWindow_ToShow());
            notifyIcon.ContextMenuStrip.Items.Add("退出", null, (s, e) => Shutdown());
            // Tray visibility follows later changes to the setting.
            AppEventManager.Event_App_IsShowInNotifyChanged += isShow => notifyIcon.Visible = isShow;
            // Disposing on exit removes the tray icon.
            Exit += (s, e) => notifyIcon.Dispose();
            AppContext.gNotifyIcon = notifyIcon;
        }

        void Application_Terminating(object sender, UnhandledExceptionEventArgs e)
        {
            // A thrown object that is not an Exception is wrapped, using its string form as the
            // message.
            AppContext.PushException(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            AppContext.PushException(e.Exception);
            // Logged and kept running: one failed handler does not end the program.
            e.Handled = true;
        }
        void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            AppContext.PushException(e.Exception);
            // Marking it observed stops the task exception from escalating.
            e.SetObserved();
        }
    }
}
