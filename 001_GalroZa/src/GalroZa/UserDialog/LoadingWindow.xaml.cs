/*
 * Builds a loading window placed over its owner, or at screen center when there is no owner.
 * ShowSelf shows it with the non-modal Show, which returns at once. It hands the window back so
 * the caller keeps a reference for closing it.
 */
using System.Windows;

namespace GalroZa.UserDialog
{
    public partial class LoadingWindow : HandyControl.Controls.Window
    {
        private bool isCanShow;

        public LoadingWindow()
        {
            isCanShow = false;
            this.InitializeComponent();
        }

        public static LoadingWindow CreateLoadingWindow(Window owner)
        {
            LoadingWindow loadingWindow = new LoadingWindow();
            loadingWindow.Owner = owner;
            loadingWindow.WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            // Set only here, so ShowSelf shows every window it creates.
            loadingWindow.isCanShow = true;
            return loadingWindow;
        }

        /// <summary>
        /// The window is returned through the out parameter.
        /// </summary>
        public static void ShowSelf(Window owner, out LoadingWindow loadingWindow)
        {
            loadingWindow = CreateLoadingWindow(owner);
            if (loadingWindow.isCanShow)
            {
                loadingWindow.Show();
            }
        }
    }
}
