/*
 * Checks for and downloads a newer version when the window loads. The assembly's major version is
 * sent to the server. If the server reports a newer one, the file is streamed into the temp folder
 * while a 300 ms DispatcherTimer turns the shared byte counters into a progress value. When the
 * downloaded count reaches the total, the timer stops, UpdateChecker.InstallNewVersion runs and
 * the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using dalvitix.serverapi;
using System.Runtime.InteropServices.ComTypes;
using static dalvitix.serverapi.GetLatestVersionMessage;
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
		/// <summary>
		/// Bytes written so far, raised by the download loop and read by the timer.
		/// </summary>
		private int downloadedLength;
		/// <summary>
		/// Expected size; it stays 0 when the response has no Content-Length until the download
		/// ends.
		/// </summary>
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
			btnAction.Content = "关闭";
			try
			{
				// Only the major number is sent, so versions 2.5 and 2.9 both send 2.
				var rspMsg = ApiManager.PostData_WithEncryption<ReqMsg, RspMsg>(new ReqMsg { Version = typeof(UpdateVersionWindow).Assembly.GetName().Version.Major }, ApiUrl);
				hasUpdate = rspMsg.IsHasNewVersion == 1;
				downloadUrl = rspMsg.DownloadUrl;
			}
			catch (Exception excp)
			{
				AppContext.PushException(excp);
				txbTip.Text = "检查失败：" + excp.Message;
				// Returning here skips UpdateControlData, so the error text stays shown.
				return;
			}
			UpdateControlData();
			if (hasUpdate)
			{
				//下载新版本，定时显示进度
				downloadFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(downloadUrl).LocalPath));
				// The file name is the last segment of the URL path without its query; for
				// example, .../files/setup.exe becomes setup.exe in the temp folder.
				UpdateChecker.NewVersionFilePath = downloadFilePath;
				// Set after UpdateControlData, which hides the bar.
				progressBarDownload.Visibility = Visibility.Visible;
				// Not awaited, so loading finishes while the download runs; its continuations
				// return to the UI thread, which lets the catch block set txbTip.
				_ = DownloadNewVersion();
				var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
				timer.Tick += OnTimerElapsed;
				timer.Start();
			}
		}

		private async Task DownloadNewVersion()
		{
			try
			{
				using var http = new HttpClient();
				using var rsp = await http.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead);
				rsp.EnsureSuccessStatusCode();
				totalLength = (int)(rsp.Content.Headers.ContentLength ?? 0);
				using var input = await rsp.Content.ReadAsStreamAsync();
				using var output = File.Create(downloadFilePath);
				byte[] buffer = new byte[81920];
				int read;
				while ((read = await input.ReadAsync(buffer)) > 0)
				{
					await output.WriteAsync(buffer.AsMemory(0, read));
					downloadedLength += read;
				}
				// Setting the total to the bytes actually read lets the timer's completion test
				// pass even without a Content-Length header.
				totalLength = downloadedLength;
			}
			catch (Exception excp)
			{
				AppContext.PushException(excp);
				txbTip.Text = "下载失败：" + excp.Message;
			}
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
