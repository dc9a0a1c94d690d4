using System;
using System.Windows;
using System.Windows.Controls;
using dalvitix.serverapi;
using System.Runtime.InteropServices.ComTypes;
using dalvitix.serverapi.GetLatestVersionMessage;
using System.Windows.Interop;
using Newtonsoft.Json;
using System.Windows.Threading;
using System.Security.Cryptography;

namespace GalroZa
{
	public partial class UpdateVersionWindow : HandyControl.Controls.Window
	{
		private UpdateVersionWindowContextData contextData;
		private string downloadUrl;
		private int downloadedLength;
		private int totalLength;
		private string downloadFilePath;
		private bool hasUpdate;

		public UpdateVersionWindow()
		{
			InitializeComponent();
			contextData = new UpdateVersionWindowContextData();
			this.DataContext = contextData;
			InitControlData();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 启动显示自己
		/// </summary>
		/// <param name="owner"></param>
		public static void ShowSelf(Window owner)
		{
			UpdateVersionWindow updateWindow = new UpdateVersionWindow();
			updateWindow.Owner = owner;
			updateWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			updateWindow.Show();
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{

		}

		private void ProgressBarDownload_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
		{

		}

		void UpdateControlData()
		{
			//显示出内容来

			if(hasUpdate)
			{
				txbTip.Text = "发现新版本";
				txbTip.TextAlignment = TextAlignment.Center;
				//是隐藏下载进度条
				progressBarDownload.Visibility = Visibility.Hidden;
			}
			else
			{
				txbTip.Text = "当前已是最新版本";
				txbTip.TextAlignment = TextAlignment.Center;
				//是隐藏下载进度条
				progressBarDownload.Visibility = Visibility.Hidden;
			}
		}

		void InitControlData()
		{
			//初始化
			//大标题内容
			txbTip.Text = "检查中......";
			progressBarDownload.Value = 0;
		}


		/// <summary>
		/// Only finishes once totalLength is known; while it is zero the bar stays at 0.
		/// </summary>
		private void OnTimerElapsed(object sender, EventArgs e)
		{
			// 执行检查下载进度的操作
			// 如果下载完成，关闭窗口
	
			if(totalLength > 0 && downloadedLength >= totalLength)
			{
				(sender as DispatcherTimer)?.Stop();

				//关闭窗口
				UpdateChecker.InstallNewVersion();
				this.Close();
			}
			else
			{
				//显示下载进度
				int progress = totalLength > 0 ? (int)(downloadedLength * 100L / totalLength) : 0;
				this.Dispatcher.Invoke(() =>
				{
					progressBarDownload.Value = progress;
				} );
			}
		}

	}
}
