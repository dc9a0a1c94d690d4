using System;
using System.Threading.Tasks;
using System.Windows;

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
        }

        void Application_Terminating(object sender, UnhandledExceptionEventArgs e)
        {
       
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
        }
        void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
        }
    }
}
