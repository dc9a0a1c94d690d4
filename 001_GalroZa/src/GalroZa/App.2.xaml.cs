using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using dalvitix.utils;
using System.Windows;
using System.Windows.Threading;

namespace GalroZa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        bool wheelButtonIsDown = false;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Visual styles must be enabled before any Windows Forms control is created, or those
            // controls draw unthemed.
            System.Windows.Forms.Application.EnableVisualStyles();
            // This must run before the first Windows Forms window is created; calling it
            // afterwards throws InvalidOperationException.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            init();
        }

        void init()
        {
            AppContext.AppStartAtTimeWithSeconds = DateTimeUtil.GetNowToUnixTimeSeconds();
            // Startup runs on the UI thread, whose context both hubs post to.
            AppEventManager.MainSynchronizationContext = SynchronizationContext.Current;
            EventManager.MainSynchronizationContext = SynchronizationContext.Current;
            AppDomain.CurrentDomain.UnhandledException += Application_Terminating;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            SystemManager.LoadSysSettingJsonCofing();
            AppEventManager.Event_App_ToSaveContextSetting += SystemManager.SaveSysSettingJsonCofing;
            EventManager.Event_App_ToSaveContextSetting += SystemManager.SaveSysSettingJsonCofing;
            AppContext.gSQLiteHelper = new SQLiteHelper(SystemManager.GetDataFilePath("data.db"));

            initNotifyIcon();

            AppEventManager.EventShowMsg += showMsg;
            EventManager.EventShowMsg += showMsg;
            AppEventManager.EventCheckCanUseWindow += contextData =>
            {
                // 不可用：显示原因，关闭后退出
                CheckCanUseWindow.ShowSelf(null, contextData);
                OtherHelper.GetExistWindow<CheckCanUseWindow>(null).Closed += (s, e) => Shutdown();
            };
            AppEventManager.Event_App_ToCheckCanUse += checkCanUseAgain;

            if (!checkCanUse())
            {
                return;
            }
            showMainWindow();

            // 定时复查是否可用
            var checkTimer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(30) };
            checkTimer.Tick += (s, e) => AppEventManager.Fire_App_ToCheckCanUse();
            checkTimer.Start();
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
                AppEventManager.FireShowMsg("无法连接服务器：" + (e.InnerException ?? e).Message, "退出", true, null);
                return false;
            }
        }

        void checkCanUseAgain()
        {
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
            MessageBox.Show(msg, ackActionTitle, MessageBoxButton.OK, isExit ? MessageBoxImage.Error : MessageBoxImage.Information);
            if (!string.IsNullOrEmpty(url))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            if (isExit)
            {
                Shutdown();
            }
        }

        void showMainWindow()
        {
            var mainWindow = new MainWindow();
            AppContext.gMainWindow = mainWindow;
            MainWindow = mainWindow;
            mainWindow.Show();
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
            AppEventManager.Event_App_IsShowInNotifyChanged += isShow => notifyIcon.Visible = isShow;
            Exit += (s, e) => notifyIcon.Dispose();
            AppContext.gNotifyIcon = notifyIcon;
        }

        void Application_Terminating(object sender, UnhandledExceptionEventArgs e)
        {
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
            e.SetObserved();
        }
    }
}
