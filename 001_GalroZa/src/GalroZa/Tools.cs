using System;
using System.Threading.Tasks;
using System.Windows;

namespace GalroZa
{
    public static class Tools
    {
        /// <summary>
        /// 对话框尺寸
        /// </summary>
        public enum DialogueGridLength
        {
            Big,
        }

        /// <summary>
        /// 创建并显示窗口：居中于 owner（无 owner 时居中于屏幕），尺寸由 gridLength 定；dataContext 不为 null 时作为数据上下文
        /// </summary>
        public static void ShowConfigableComponent_Internal(Window owner, Func<HandyControl.Controls.Window> createWindow, bool isDialog, bool isTopmost,
            DialogueGridLength gridLength, bool isShowInTaskbar, bool isResizable, bool isMaximized, object dataContext)
        {
            HandyControl.Controls.Window window = createWindow();
            // Only Big sets a size; any other value keeps the window's own size.
            if (gridLength == DialogueGridLength.Big)
            {
                window.Width = 600;
                window.Height = 500;
            }
            window.Owner = owner;
            window.WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            window.Topmost = isTopmost;
            window.ShowInTaskbar = isShowInTaskbar;
            window.ResizeMode = isResizable ? ResizeMode.CanResize : ResizeMode.NoResize;
            window.WindowState = isMaximized ? WindowState.Maximized : WindowState.Normal;
            if (dataContext != null)
            {
                window.DataContext = dataContext;
            }
            if (isDialog)
            {
                // ShowDialog blocks until the window closes, while Show returns at once.
                window.ShowDialog();
            }
            else
            {
                window.Show();
            }
        }

        /// <summary>
        /// 在界面线程上执行
        /// </summary>
        public static Task RunInUIThread(Action action)
        {
            // The task completes after action has run on the dispatcher thread.
            return Application.Current.Dispatcher.InvokeAsync(action).Task;
        }
    }
}
