/*
 * A window that shows a message built entirely from a CheckCanUseWindowContextData object: a
 * title, subtitles and up to three sections with tips, images and a button. ShowSelf closes any
 * window of this type that OtherHelper already tracks, then creates a new one bound to the data,
 * centres it on the owner and registers it. The buttons copy bound text to the clipboard, open the
 * section-three URL in WebWindow or through the shell, or close the window. The second image is
 * downloaded when its DataContext becomes a non-empty string. From turns a server response into
 * the data object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace GalroZa
{
    /// <summary>
    /// 用于显示——ui界面和数据内容由外部 提供
    /// </summary>
    public partial class CheckCanUseWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Also set as DataContext; the click handlers read DataContext rather than this field.
        /// </summary>
        private CheckCanUseWindowContextData m_ContextData;

        public CheckCanUseWindow(CheckCanUseWindowContextData pContextData)
        {
            InitializeComponent();
            m_ContextData = pContextData;
            DataContext = m_ContextData;
        }

        private void Image_Show2_ImageUrl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The image's own DataContext is taken as the URL; a non-string or empty value leaves
            // the image without a source.
            if (!string.IsNullOrEmpty(show2_ImageUrl.DataContext as string))
            {
                // The task is discarded, which is safe only because LoadImage catches its own
                // exceptions.
                _ = LoadImage(show2_ImageUrl, show2_ImageUrl.DataContext as string, this);
            }
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public static void ShowSelf(Window owner, CheckCanUseWindowContextData pContextData)
        {
            //确保此窗口一定是单例的!
            var win = OtherHelper.GetExistWindow<CheckCanUseWindow>(owner);
            // Closing before creating the new window keeps at most one instance registered at a
            // time.
            if (win != null)
            { win.Close();/*Win_Closed时会从数组中移除*/ }

            win = new CheckCanUseWindow(pContextData);
            if (owner != null)
            {
                win.Owner = owner;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            win.Show();

            // Registered after Show so the next ShowSelf call can find and close it.
            OtherHelper.AddToExistWindow(win);
        }

        private void BtnCopyUid_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is CheckCanUseWindowContextData dc))
            { return; }

            // The copy buttons read the bound data, not the TextBlocks; a null SubTitle or
            // Show1_Tip is copied as empty text.
            Clipboard.SetText(dc.SubTitle ?? "");
        }

        private void BtnCopyKeFuAccount_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is CheckCanUseWindowContextData dc))
            { return; }

            Clipboard.SetText(dc.Show1_Tip ?? "");//客服的联系方式的数据源放在这里......
        }

        private void Show3_Button_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is CheckCanUseWindowContextData dc))
            { return; }

            // This flag defaults to true, so the in-app WebWindow is used unless the data turns it
            // off.
            if(dc.Show3_ButtonOpenUrlInInnerWebView)
            {
                WebWindow.ShowOneInstance(dc.Show3_ButtonOpenUrl);
            }
            else
            {
                // UseShellExecute = true makes the system open the URL with its default handler;
                // with false, Process.Start on .NET Core would treat the URL as a file to run.
                Process.Start(new ProcessStartInfo(dc.Show3_ButtonOpenUrl)
                { UseShellExecute = true });
            }

        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Acknowledge and Cancel both just close the window; neither returns a result to the
        /// caller.
        /// </summary>
        private void BtnAck_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 异步下载图片并显示在 image 中；下载失败时不显示，窗口已关闭则丢弃
        /// </summary>
        private static async Task LoadImage(Image image, string url, Window window)
        {
            try
            {
                using var httpClient = new HttpClient();
                byte[] bytes = await httpClient.GetByteArrayAsync(url);
                // IsLoaded is false both after the window closes and before it first loads, so a
                // download that finishes in either state is dropped.
                if (!window.IsLoaded)
                {
                    return;
                }
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad decodes the whole stream during EndInit, so the MemoryStream is not
                // needed once the bitmap is built.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = new MemoryStream(bytes);
                bitmap.EndInit();
                image.Source = bitmap;
            }
            catch (Exception e)
            {
                // Any failure, such as a bad URL or an HTTP error, is passed on here, and the
                // image keeps its previous source.
                AppContext.PushException(e);
            }
        }
    }

    public class CheckCanUseWindowContextData
    {
        public string WinTitle { get; set; }//窗口的标题文字
        /// <summary>
        /// From also falls back to 440 when the server sends zero or a negative width.
        /// </summary>
        public int WinWidth { get; set; } = 440;//窗口的宽度

        /// <summary>
        /// 换行使用\n
        /// </summary>
        public string MainTitle { get; set; } //"检测到账户已绑定罗技驱动器" 也有可能显示txbSubTitle的内容
        /// <summary>
        /// 换行使用\n
        /// </summary>
        public string SubTitle { get; set; } //"请选择证实您为账户所有者并购买授权后解除绑定，替换驱动文件后程序方可运行"

        //显示一
        public bool Show1_IsShow { get; set; } = true;

        public string Show1_Title { get; set; }//white-space:pre-wrap
        public string Show1_Tip { get; set; }
        public string Show1_ImageUrl { get; set; }
        public int Show1_ImageMaxHeight { get; set; } = 150;

        //显示二
        public bool Show2_IsShow { get; set; } = true;

        public string Show2_Title { get; set; }//white-space:pre-wrap
        public string Show2_Tip { get; set; }
        public string Show2_ImageUrl { get; set; }
        public int Show2_ImageMaxHeight { get; set; } = 150;

        //显示三
        public bool Show3_IsShow { get; set; } = true;

        public string Show3_Title { get; set; }//white-space:pre-wrap
        public string Show3_Tip { get; set; }
        public string Show3_ButtonTitle { get; set; }
        public string Show3_ButtonOpenUrl { get; set; }
        public bool Show3_ButtonOpenUrlInInnerWebView { get; set; } = true;

        /// <summary>
        /// 由服务器的 CheckCanUseMessage 返回填充，整数标志转为 bool
        /// </summary>
        public static CheckCanUseWindowContextData From(dalvitix.serverapi.CheckCanUseMessage.RspMsg rsp)
        {
            // Only an exact 1 becomes true, so a server value of 2 hides a section. Image max
            // heights are copied unchecked, so a server 0 replaces the default of 150. A width of
            // -5 gives 440.
            return new CheckCanUseWindowContextData
            {
                WinTitle = rsp.WinTitle,
                WinWidth = rsp.WinWidth > 0 ? rsp.WinWidth : 440,
                MainTitle = rsp.MainTitle,
                SubTitle = rsp.SubTitle,
                Show1_IsShow = rsp.Show1_IsShow == 1,
                Show1_Title = rsp.Show1_Title,
                Show1_Tip = rsp.Show1_Tip,
                Show1_ImageUrl = rsp.Show1_ImageUrl,
                Show1_ImageMaxHeight = rsp.Show1_ImageMaxHeight,
                Show2_IsShow = rsp.Show2_IsShow == 1,
                Show2_Title = rsp.Show2_Title,
                Show2_Tip = rsp.Show2_Tip,
                Show2_ImageUrl = rsp.Show2_ImageUrl,
                Show2_ImageMaxHeight = rsp.Show2_ImageMaxHeight,
                Show3_IsShow = rsp.Show3_IsShow == 1,
                Show3_Title = rsp.Show3_Title,
                Show3_Tip = rsp.Show3_Tip,
                Show3_ButtonTitle = rsp.Show3_ButtonTitle,
                Show3_ButtonOpenUrl = rsp.Show3_ButtonOpenUrl,
                Show3_ButtonOpenUrlInInnerWebView = rsp.Show3_ButtonOpenUrlInInnerWebView == 1,
            };
        }

    }
}
