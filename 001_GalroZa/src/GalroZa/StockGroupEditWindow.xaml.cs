/*
 * Lets the user add stock groups and move them up or down in order, all in one shared window.
 * ShowSelf reuses the instance registered with GlobalObjectManager, or builds a new one, and then
 * shows it over its owner. Each time the window becomes visible, it binds a shared
 * StockGroupEditWindowContextData and fills its StockGroupEditItemList from the local SQLite
 * table; hiding the window removes the registration. The add and move buttons post to the server
 * through HttpManager. Only when a post succeeds do they read the list again and run
 * changedCallback, so each row's IsFirst and IsLast flags, and through them the move buttons,
 * follow the latest order.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace GalroZa
{
    /// <summary>
    /// StockGroupEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockGroupEditWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// closeCallback runs at the start of every HideSelf, and changedCallback runs after each
        /// successful add or move; either may be null.
        /// </summary>
        private Action closeCallback;
        private Action changedCallback;

        StockGroupEditWindowContextData stockGroupEditContextData = null;
        private bool loaded = false;
        public StockGroupEditWindow()
        {
            InitializeComponent();
        }
        public StockGroupEditWindow(Action closeCallback = null, Action changedCallback = null)
        {
            InitializeComponent();

            this.closeCallback = closeCallback;
            this.changedCallback = changedCallback;
        }
        /// <summary>
        /// When a registered window already exists, it is reused as it is and the callbacks passed
        /// here are dropped, so it keeps the ones it was built with.
        /// </summary>
        public static void ShowSelf(Window owner, Action closeCallback = null, Action changedCallback = null)
        {
            StockGroupEditWindow win = GlobalObjectManager.GetObject<StockGroupEditWindow>();

            if (win == null)
            {
                win = new StockGroupEditWindow(closeCallback, changedCallback);
            }

            win.ShowInTaskbar = false;

            win.Owner = owner;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Centres the window horizontally on the owner by hand: an owner at Left 100 with
            // Width 800 and a window of Width 400 gives 100 + 400 - 200 = 300.
            win.Left = owner.Left + (owner.Width / 2) - (win.Width / 2);

            win.Show();
            win.Activate();
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                // The context data is fetched once per instance and reused on every later showing.
                if(stockGroupEditContextData == null)
                {
                    stockGroupEditContextData = (StockGroupEditWindowContextData)GlobalDataContext.GetDataContextObject<StockGroupEditWindowContextData>();
                }

                DataContext = stockGroupEditContextData;
                // The list is rebuilt on each showing, so changes made while the window was hidden
                // appear.
                RefreshStockGroupList();

                // Registering here is what lets ShowSelf find and reuse this window while it is
                // visible.
                GlobalObjectManager.AddObject(this);

                loaded = true;
            }
            else
            {
                GlobalObjectManager.RemoveObject(this);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void TitleCloseBtn_MouseDown(object sender, RoutedEventArgs e)
        {
            HideSelf();
        }

        #region 창닫기
        private void HideSelf()
        {
            if (closeCallback != null)
            {
                closeCallback();
            }

            // HideSelf runs the close callback before checking registration, so the callback still
            // fires even when the window is already unregistered. A hidden window is unregistered
            // and never shown again (ShowSelf builds a new one), so it is closed.
            if (GlobalObjectManager.GetObject<StockGroupEditWindow>() != null)
            {
                this.Close();
                GlobalObjectManager.RemoveObject(this);
            }
        }
        #endregion

        /// <summary>
        /// After a change: the list is read again and changedCallback runs.
        /// </summary>
        private void OnStockGroupChanged()
        {
            RefreshStockGroupList();
            changedCallback?.Invoke();
        }

        /// <summary>
        /// Requires stockGroupEditContextData, which is only set once the window has become
        /// visible. Rows keep the order that StockGroupTable_GetAll returns. With three groups, the
        /// first gets IsFirst, the third gets IsLast and the middle one gets neither. A single
        /// group gets both flags, which disables both of its move buttons, and an empty table
        /// leaves the list empty.
        /// </summary>
        private void RefreshStockGroupList()
        {
            var groups = AppContext.gSQLiteHelper.StockGroupTable_GetAll();
            // The list is cleared and refilled with new items rather than updated in place, so
            // every row's flags are recomputed from its new position.
            stockGroupEditContextData.StockGroupEditItemList.Clear();
            for (int i = 0; i < groups.Count; i++)
            {
                var item = new StockGroupEditItem { StockGroupTitle = groups[i].StockGroupTitle, StockGroupID = groups[i].Id, SeqNum = groups[i].SeqNum, IsFirst = i == 0, IsLast = i == groups.Count - 1 };
                stockGroupEditContextData.StockGroupEditItemList.Add(item);
            }
        }

        private void btnAddStockGroup_Click(object sender, RoutedEventArgs e)
        {
            // The title is URL-encoded into the form-style body, so '&' or '=' stay part of it.
            string http_body_packet = string.Format("title={0}", Uri.EscapeDataString(txbStockGroupTitle.Text));
            var result = HttpManager.REQUEST_POST_STOCKGROUP_INSERTED(http_body_packet);
            // On failure, the typed title stays in the box and nothing is refreshed.
            if (result)
            {
                txbStockGroupTitle.Text = "";
                OnStockGroupChanged();
            }
        }

        private void btnMoveToUp_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            // Each row's button carries its StockGroupEditItem as DataContext, which supplies the
            // group ID sent to the server.
            StockGroupEditItem item = button.DataContext as StockGroupEditItem;

            // Moving up gives the group a bigger sequence number; the list is then read again.
            if (HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_BIGGER(item.StockGroupID.ToString()))
            {
                OnStockGroupChanged();
            }
        }

        private void btnMoveToDown_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            StockGroupEditItem item = button.DataContext as StockGroupEditItem;

            // Moving down asks the server for a smaller sequence number, the reverse of moving up.
            if (HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_SMALLER(item.StockGroupID.ToString()))
            {
                OnStockGroupChanged();
            }
        }
    }


    /// <summary>
    /// Row model for one stock group in the edit list; every setter that actually changes a value
    /// raises notifications for all bound properties.
    /// </summary>
    public class StockGroupEditItem : INotifyPropertyChanged
    {
        public string _StockGroupTitle;
        private int _StockGroupID;
        private long _SeqNum;
        private bool _IsFirst;
        private bool _IsLast;

        public string StockGroupTitle
        {
            get
            {
                return _StockGroupTitle;
            }
            set
            {
                if (_StockGroupTitle != value)
                {
                    _StockGroupTitle = value;
                    NotifyAllPropertyChanged();
                }
            }
        }

        public int StockGroupID
        {
            get { return _StockGroupID; }
            // Unlike the other setters, this one raises no change notification; the ID is only
            // assigned when the row is built.
            set
            {
                _StockGroupID = value;
            }
        }
        public long SeqNum
        {
            get
            {
                return _SeqNum;
            }
            set
            {
                if (_SeqNum != value)
                {
                    _SeqNum = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public bool IsFirst
        {
            get
            {
                return _IsFirst;
            }
            set
            {
                if (_IsFirst != value)
                {
                    _IsFirst = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public bool IsLast
        {
            get
            {
                return _IsLast;
            }
            set
            {
                if (_IsLast != value)
                {
                    _IsLast = value;
                    NotifyAllPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Derived from IsFirst, so it has no setter and is refreshed only by the notifications
        /// that IsFirst's setter raises.
        /// </summary>
        public bool MoveToUp_IsEnabled
        {
            get
            {
                if (IsFirst)
                    return false;
                return true;
            }
        }

        public bool MoveToDown_IsEnabled
        {
            get
            {
                if (IsLast)
                    return false;
                return true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler once, so all seven raises use the same subscriber list. Raising the
        /// two derived IsEnabled names is what makes the move buttons re-evaluate when IsFirst or
        /// IsLast changes.
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs("StockGroupTitle"));
            handler?.Invoke(this, new PropertyChangedEventArgs("StockGroupID"));
            handler?.Invoke(this, new PropertyChangedEventArgs("SeqNum"));
            handler?.Invoke(this, new PropertyChangedEventArgs("IsFirst"));
            handler?.Invoke(this, new PropertyChangedEventArgs("IsLast"));
            handler?.Invoke(this, new PropertyChangedEventArgs("MoveToUp_IsEnabled"));
            handler?.Invoke(this, new PropertyChangedEventArgs("MoveToDown_IsEnabled"));
        }
    }

}
