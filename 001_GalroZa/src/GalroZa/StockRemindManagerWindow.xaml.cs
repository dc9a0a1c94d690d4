using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using static System.Resources.ResXFileRef;
using GalroZa.enties;
using NLog.Targets;
namespace GalroZa
{
    public class StockRemindManagerWindowContextData
    {
    }
    /// <summary>
    /// StockRemindManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockRemindManagerWindow : HandyControl.Controls.Window
    {
        private Action closeCallback_;

        StockRemindManagerWindowContextData contextData_ = null;

        /// <summary>
        /// 数据库 表操作对象
        /// </summary>
        StockTable stockTable_ = null;

        /// <summary>
        /// Holds the one open manager window; ShowSelf reuses it and the Closed handler clears it,
        /// so at most one instance is tracked at a time.
        /// </summary>
        private static StockRemindManagerWindow Instance = null;

        public StockRemindManagerWindow()
        {
            InitializeComponent();

            this.Loaded += StockRemindManagerWindow_Loaded;
            this.Closed += StockRemindManagerWindow_Closed;
            this.IsVisibleChanged += StockRemindManagerWindow_IsVisibleChanged;
            this.tiMyYuJing.Selected += TiMyYuJing_IsSelectedChanged;
            this.tiYuJingHis.Selected += TiYuJingHis_IsSelectedChanged;

            this.contextData_ = new StockRemindManagerWindowContextData();
            this.stockTable_ = new StockTable();
        }

        /// <summary>
        /// isShowMyYuJing is accepted but not read here. A null stockTable stays null, unlike the
        /// parameterless constructor, which creates its own table.
        /// </summary>
        public StockRemindManagerWindow(Action closeCallback = null, bool isShowMyYuJing = true, StockTable stockTable = null)
        {
            InitializeComponent();

            this.Loaded += StockRemindManagerWindow_Loaded;
            this.Closed += StockRemindManagerWindow_Closed;
            this.IsVisibleChanged += StockRemindManagerWindow_IsVisibleChanged;
            this.tiMyYuJing.Selected += TiMyYuJing_IsSelectedChanged;
            this.tiYuJingHis.Selected += TiYuJingHis_IsSelectedChanged;

            this.contextData_ = new StockRemindManagerWindowContextData();
            this.stockTable_ = stockTable;
            this.closeCallback_ = closeCallback;
        }

        private bool isMinimized_;

        private bool IsMinimized
        {
            set { this.isMinimized_ = value; }
        }

        /// <summary>
        /// 我的预警 选项卡 发生切换后 触发
        /// </summary>
        private void TiMyYuJing_IsSelectedChanged(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow TiMyYuJing_IsSelectedChanged {e.OriginalSource}");
        }

        /// <summary>
        /// 预警历史 选项卡 发生切换后 触发
        /// </summary>
        private void TiYuJingHis_IsSelectedChanged(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow TiYuJingHis_IsSelectedChanged {e.OriginalSource}");
        }

        /// <summary>
        /// 预警管理 窗口 可视化状态 发生改变以后 触发
        /// </summary>
        private void StockRemindManagerWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on both show and hide, so the height animation also plays when the window
            // becomes hidden.
            Debug.WriteLine($"StockRemindManagerWindow IsVisibleChanged {e.Property}");
            this.IsMinimized = true;
            var animation = new System.Windows.Media.Animation.DoubleAnimation
            {
                From = 0,
                To = 300,
                Duration = TimeSpan.FromMilliseconds(200)
            };

            // The animation holds Height after it finishes, so later Height assignments have no
            // visible effect until the animation is removed.
            this.BeginAnimation(Window.HeightProperty, animation);
            this.IsMinimized = false;
        }

        /// <summary>
        /// 预警管理 窗口 关闭后 触发
        /// </summary>
        private void StockRemindManagerWindow_Closed(object sender, EventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow_Closed test commit yujing close ! ");
            // The callback runs before Instance is cleared, so code in it still sees this window
            // as the current instance.
            if (this.closeCallback_ != null)
            {
                this.closeCallback_();
            }

            // Cleared only when it is still this window, so closing an older window cannot drop a
            // newer instance.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// 预警管理 窗口 加载完毕以后 触发
        /// </summary>
        private void StockRemindManagerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow_Loaded test commit yujing {contextData_}");
            // Overwrites the context created in the constructor. The DataContext set by setOwenFun
            // is a different type, so this cast can produce null.
            this.contextData_ = this.DataContext as StockRemindManagerWindowContextData;
        }

        /// <summary>
        /// 显示 本窗口（弹窗）
        /// </summary>
        /// <param name="owner">父窗口</param>
        public static void ShowSelf(Window owner, Action closeCallback =  null,bool isShowMyYuJing=true,StockTable stockTable = null)
        {
            Debug.WriteLine($"StockRemindManagerWindow test commit yujing show：");
            if (Instance == null)
            {
                Instance = new StockRemindManagerWindow(closeCallback, isShowMyYuJing,stockTable);
                Instance.Owner = owner;
                // The DataContext must be set before ShowDialog, because ShowDialog blocks until
                // the window closes.
                setOwenFun(ref Instance);
                // Modal: this call returns only after the window closes, and by then the Closed
                // handler has already set Instance to null.
                Instance.ShowDialog();
            }
            else
            {
                // Reached only when a tracked instance exists, which happens while the modal
                // window is still open. This path shows it modelessly and keeps the existing
                // owner.
                Instance.Show();
                setOwenFun(ref Instance);
            }
        }

        private static void setOwenFun(ref StockRemindManagerWindow currInstance)
        {
            // Leaves DataContext unchanged when the shared context is null. Otherwise the shared
            // context's owner is pointed at this window.
            if (BaseSource.zhengBoDataContext != null)
            {
                BaseSource.zhengBoDataContext.owner = currInstance;
                currInstance.DataContext = BaseSource.zhengBoDataContext;
            }

        }
    }

}
