using System;
using System.Windows;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using NLog;
using System.Windows.Controls;

namespace GalroZa
{
    /// <summary>
    /// Program
    /// </summary>
    public class Program
    {
        /// <summary>
        /// 程序入口，为了单独增加启动过程
        /// </summary>
        /// <param name="args">启动参数</param>
        [STAThread]
        public static void Main(string[] args)
        {
            // InitializeComponent must run before Run so the resources and startup settings from
            // App.xaml are loaded first.
            var application = new App();
            application.InitializeComponent();
            // Run blocks this STA thread until the application shuts down.
            application.Run();
        }
    }
}
