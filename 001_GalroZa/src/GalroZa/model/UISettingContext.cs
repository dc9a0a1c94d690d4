/*
 * Keeps one shared set of UI settings: the left and right side panels of the main window, plus
 * book download settings whose defaults are 5 threads, a BookDownTimeIntervalSeconds of 10 and a
 * ChapterLastDownAt of 0. Hiding a panel saves its current grid length in the main view model's
 * max-width field and then shrinks the column by that amount. Showing it adds the saved amount
 * back. A private flag for each side makes repeated Hide or Show calls do nothing. Each real
 * change raises PropertyChanged for the matching max-length property, whose getter reads the view
 * model directly.
 */
using System.ComponentModel;
using GalroZa.viewModel;

namespace GalroZa.model
{
    /**
     * 界面设置上下文
     *
     */
    public class UISettingContext : INotifyPropertyChanged
    {
        /**
         * 界面设置的单例
         *
         */
        public static UISettingContext Instance = new UISettingContext();

        /* -------------------------------  左侧面板 -------------------------------*/
        /**
         * 左侧面板是否是处于隐藏状态
         *
         */
        private bool leftPanelIsHidden = false;

        /// <summary>
        /// 隐藏左侧面板
        /// </summary>
        public void HideLeftPanel()
        {
            // The guard keeps a second Hide from saving the already-zero length as the width,
            // which would leave Show nothing to restore.
            if(leftPanelIsHidden == false)
            {
                // Order matters: LeftPanelMaxGridLength reads LeftGridMaxWidth, so the next line
                // subtracts the value written here. With length 200, this stores 200 and the
                // column becomes 0, however often the panel was hidden before.
                MainWindowViewModel.GetInstance().LeftGridMaxWidth = MainWindowViewModel.GetInstance().LeftGridLength;
                MainWindowViewModel.GetInstance().LeftGridLength -= LeftPanelMaxGridLength;
                leftPanelIsHidden = true;
                // 更新数据绑定
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LeftPanelMaxGridLength"));
            }
        }

        /// <summary>
        /// 显示左侧面板
        /// </summary>
        public void ShowLeftPanel()
        {
            if(leftPanelIsHidden == true)
            {
                // Adds the saved width to whatever the length is now: 0 plus 200 restores 200, and
                // a column widened to 30 while hidden ends at 230.
                MainWindowViewModel.GetInstance().LeftGridLength += MainWindowViewModel.GetInstance().LeftGridMaxWidth;
                leftPanelIsHidden = false;
                // 更新数据绑定
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LeftPanelMaxGridLength"));
            }
        }
        /// <summary>
        /// 切换显示/隐藏左侧面板
        /// </summary>
        public void ToggleLeftPanel()
        {
            // Only the flag picks the branch; the actual column width is not checked.
            if (leftPanelIsHidden == false)
            {
                HideLeftPanel();
            }
            else
            {
                ShowLeftPanel();
            }
        }
        /// <summary>
        /// 左侧面板最大宽度
        /// </summary>
        public double LeftPanelMaxGridLength
        {
            get
            {
                // Nothing is cached here, so right after Hide stores a new width this getter
                // returns it, and the raised event makes bindings read it again.
                return MainWindowViewModel.GetInstance().LeftGridMaxWidth;
            }
        }


        /* -------------------------------  右侧面板 -------------------------------*/
        /**
         * 右侧面板是否是处于隐藏状态
         *
         */
        private bool rightPanelIsHidden = false;

        /// <summary>
        /// 隐藏右侧面板
        /// </summary>
        public void HideRightPanel()
        {
            if (rightPanelIsHidden == false)
            {
                // Same order as on the left: store the width first, then subtract it, so the
                // column ends at 0.
                MainWindowViewModel.GetInstance().RightGridMaxWidth = MainWindowViewModel.GetInstance().RightGridLength;
                MainWindowViewModel.GetInstance().RightGridLength -= RightPanelMaxGridLength;
                rightPanelIsHidden = true;
                // 更新数据绑定
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("RightPanelMaxGridLength"));
            }
        }

        /// <summary>
        /// 显示右侧面板
        /// </summary>
        public void ShowRightPanel()
        {
            if (rightPanelIsHidden == true)
            {
                // Restores the width saved by HideRightPanel onto the current length.
                MainWindowViewModel.GetInstance().RightGridLength += MainWindowViewModel.GetInstance().RightGridMaxWidth;
                rightPanelIsHidden = false;
                // 更新数据绑定
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("RightPanelMaxGridLength"));
            }
        }
        /// <summary>
        /// 切换显示/隐藏右侧面板
        /// </summary>
        public void ToggleRightPanel()
        {
            if (rightPanelIsHidden == false)
            {
                HideRightPanel();
            }
            else
            {
                ShowRightPanel();
            }
        }
        /// <summary>
        /// 右侧面板最大宽度
        /// </summary>
        public double RightPanelMaxGridLength
        {
            get
            {
                return MainWindowViewModel.GetInstance().RightGridMaxWidth;
            }
        }

        /* -------------------------------  小说下载设置 -------------------------------*/
        /// <summary>
        /// 漫画小说下载最大线程数
        /// </summary>
        public int MaxBookDownThreadCount { get; set; } = 5;
        /// <summary>
        /// 章节时间记录
        /// </summary>
        public long ChapterLastDownAt { get; set; } = 0;
        /// <summary>
        /// 章节下载时间间隔
        /// </summary>
        public int BookDownTimeIntervalSeconds { get; set; } = 10;

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Empty: both panel flags start false and the download settings take their initializer
        /// values.
        /// </summary>
        public UISettingContext()
        {
        }



    }
}
