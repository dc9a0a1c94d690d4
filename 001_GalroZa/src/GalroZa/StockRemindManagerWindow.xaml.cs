/*
 * Runs a single alert-management dialog with two tabs: current alerts and alert history. ShowSelf
 * creates the window, stores it in the static Instance, makes its context object the DataContext
 * and shows it modally. Selecting a tab rebuilds that tab's list from the SQLite helper into the
 * context object. The history list also reloads when the app-wide Event_ToReloadRemindHis fires.
 * On close the window leaves that event, runs the caller's callback and clears Instance, so the
 * next ShowSelf builds a new window.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Diagnostics;
using static System.Resources.ResXFileRef;
using GalroZa.enties;
using NLog.Targets;
namespace GalroZa
{
    /// <summary>
    /// StockRemindManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockRemindManagerWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Invoked once from the Closed handler; null when the caller passed none.
        /// </summary>
        private Action closeCallback_;

        /// <summary>
        /// The object the tab handlers fill. Because setOwnContext makes it the DataContext,
        /// assigning its list properties is how the tabs get their rows.
        /// </summary>
        StockRemindManagerWindowContextData contextData_ = null;

        /// <summary>
        /// 数据库 表操作对象
        /// </summary>
        StockTable stockTable_ = null;

        /// <summary>
        /// The window opened by ShowSelf. The Closed handler clears it only while it still refers
        /// to the closing window.
        /// </summary>
        private static StockRemindManagerWindow Instance = null;

        /// <summary>
        /// Wires the same handlers as the other constructor, but with a new empty StockTable, no
        /// close callback and no subscription to the history-reload event.
        /// </summary>
        public StockRemindManagerWindow()
        {
            InitializeComponent();

            this.Loaded += StockRemindManagerWindow_Loaded;
            this.Closed += StockRemindManagerWindow_Closed;
            this.IsVisibleChanged += StockRemindManagerWindow_IsVisibleChanged;
            // SelectedEvent is a routed event, so a handler on the tab item also receives Selected
            // raised by elements inside it. Both tab handlers therefore compare OriginalSource
            // with sender.
            this.tiMyYuJing.AddHandler(Selector.SelectedEvent, new RoutedEventHandler(TiMyYuJing_IsSelectedChanged));
            this.tiYuJingHis.AddHandler(Selector.SelectedEvent, new RoutedEventHandler(TiYuJingHis_IsSelectedChanged));

            this.contextData_ = new StockRemindManagerWindowContextData();
            this.stockTable_ = new StockTable();
        }

        public StockRemindManagerWindow(Action closeCallback = null, bool isShowMyYuJing = true, StockTable stockTable = null)
        {
            InitializeComponent();

            this.Loaded += StockRemindManagerWindow_Loaded;
            this.Closed += StockRemindManagerWindow_Closed;
            this.IsVisibleChanged += StockRemindManagerWindow_IsVisibleChanged;
            this.tiMyYuJing.AddHandler(Selector.SelectedEvent, new RoutedEventHandler(TiMyYuJing_IsSelectedChanged));
            this.tiYuJingHis.AddHandler(Selector.SelectedEvent, new RoutedEventHandler(TiYuJingHis_IsSelectedChanged));

            this.contextData_ = new StockRemindManagerWindowContextData();
            // May be null, in which case the alert tab lists every alert.
            this.stockTable_ = stockTable;
            this.closeCallback_ = closeCallback;
            // The history tab first when asked; selecting it loads its list.
            this.tiYuJingHis.IsSelected = !isShowMyYuJing;
            // The event is static and keeps this window reachable while subscribed, so the Closed
            // handler removes it.
            AppEventManager.Event_ToReloadRemindHis += ReloadRemindHis;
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
            // Selected also bubbles up from the list rows inside the tab.
            if (e.OriginalSource != sender)
            {
                return;
            }
            // My alerts, only those of stockTable_ when a stock was given.
            var items = new ObservableCollection<StockRemindItem>();
            foreach (StockRemind_Stock_TableItem row in AppContext.gSQLiteHelper.StockRemindTable_GetAll())
            {
                // A row passes when no stock was given or the stock's Id is null. Otherwise only
                // matching rows pass; for example, Id 5 keeps rows with StockId 5 and skips all
                // others.
                if (stockTable_ != null && stockTable_.Id != null && stockTable_.Id != row.StockId)
                {
                    continue;
                }
                // A threshold shows its value only when its IsUse flag is 1. Any other flag shows
                // an empty string, so PriceUpIsUse 0 with PriceUpTo 12.5 displays blank.
                items.Add(new StockRemindItem
                {
                    ID = row.Id,
                    StockTitle = row.StockTitle,
                    StockCode = row.StockCode,
                    PriceUpTo = row.PriceUpIsUse == 1 ? row.PriceUpTo.ToString() : "",
                    PriceDownTo = row.PriceDownIsUse == 1 ? row.PriceDownTo.ToString() : "",
                    RiZhangTo = row.RiZhangIsUse == 1 ? row.RiZhangTo.ToString() : "",
                    RiDieTo = row.RiDieIsUse == 1 ? row.RiDieTo.ToString() : "",
                    StockRemind_Stock_TableItem = row,
                });
            }
            // The whole list is replaced on each selection, so it mirrors the table at that
            // moment.
            this.contextData_.StockRemindItemList = items;
        }

        /// <summary>
        /// 预警历史 选项卡 发生切换后 触发
        /// </summary>
        private void TiYuJingHis_IsSelectedChanged(object sender, RoutedEventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow TiYuJingHis_IsSelectedChanged {e.OriginalSource}");
            // Selected also bubbles up from the list rows inside the tab.
            if (e.OriginalSource != sender)
            {
                return;
            }
            ReloadRemindHis();
        }

        /// <summary>
        /// At most 100 history rows are fetched per reload; which ones is up to
        /// StockRemindHisTable_GetAll.
        /// </summary>
        private const int RemindHisLimit = 100;

        /// <summary>
        /// Serves both the history tab's selection and Event_ToReloadRemindHis, which lets other
        /// code refresh an open history list. Each row's RemindDesc goes into RemindDes.
        /// </summary>
        private void ReloadRemindHis()
        {
            var items = new ObservableCollection<StockRemindHisItem>();
            foreach (StockRemindHisTable row in AppContext.gSQLiteHelper.StockRemindHisTable_GetAll(RemindHisLimit))
            {
                items.Add(new StockRemindHisItem { ID = row.Id, StockTitle = row.StockTitle, StockCode = row.StockCode, RemindAt = row.RemindAt, RemindDes = row.RemindDesc });
            }
            this.contextData_.StockRemindHisItemList = items;
        }

        /// <summary>
        /// 预警管理 窗口 可视化状态 发生改变以后 触发
        /// </summary>
        private void StockRemindManagerWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow IsVisibleChanged {e.Property}");
            this.IsMinimized = true;
            // Every visibility change, whether shown or hidden, animates Height from 0 to 300 over
            // 200 ms. The animation holds 300 at its end, which overrides later local Height
            // values until it is removed.
            var animation = new System.Windows.Media.Animation.DoubleAnimation
            {
                From = 0,
                To = 300,
                Duration = TimeSpan.FromMilliseconds(200)
            };

            this.BeginAnimation(Window.HeightProperty, animation);
            // BeginAnimation returns at once, so the flag is reset before the animation has run.
            this.IsMinimized = false;
        }

        /// <summary>
        /// 预警管理 窗口 关闭后 触发
        /// </summary>
        private void StockRemindManagerWindow_Closed(object sender, EventArgs e)
        {
            Debug.WriteLine($"StockRemindManagerWindow_Closed test commit yujing close ! ");
            // Leaving the static event first stops it from calling into a closed window.
            AppEventManager.Event_ToReloadRemindHis -= ReloadRemindHis;
            if (this.closeCallback_ != null)
            {
                this.closeCallback_();
            }

            // The check keeps a window not created by ShowSelf from clearing Instance.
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
            // setOwnContext set the window's own context as DataContext, so this reads the same
            // object back.
            this.contextData_ = this.DataContext as StockRemindManagerWindowContextData ?? this.contextData_;
        }

        /// <summary>
        /// 显示 本窗口（弹窗）
        /// </summary>
        /// <param name="owner">父窗口</param>
        public static void ShowSelf(Window owner, Action closeCallback =  null,bool isShowMyYuJing=true,StockTable stockTable = null)
        {
            Debug.WriteLine($"StockRemindManagerWindow test commit yujing show：");
            // ShowDialog blocks until the window closes, and closing clears Instance. The else
            // branch therefore runs only when ShowSelf is called again while the dialog is open,
            // for example from inside it. That call reshows the same window and ignores the new
            // arguments.
            if (Instance == null)
            {
                Instance = new StockRemindManagerWindow(closeCallback, isShowMyYuJing,stockTable);
                Instance.Owner = owner;
                // DataContext is set before ShowDialog so bindings find the context when the
                // window loads.
                setOwnContext(ref Instance);
                Instance.ShowDialog();
            }
            else
            {
                Instance.Show();
                setOwnContext(ref Instance);
            }
        }

        /// <summary>
        /// Sets DataContext only when contextData_ is non-null; otherwise the window keeps its
        /// current DataContext.
        /// </summary>
        private static void setOwnContext(ref StockRemindManagerWindow currInstance)
        {
            // The window's own context is its DataContext, the object the tab handlers fill.
            if (currInstance.contextData_ != null)
            {
                currInstance.DataContext = currInstance.contextData_;
            }

        }
    }

}
