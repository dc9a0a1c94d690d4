using HandyControl.Controls;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBox = HandyControl.Controls.MessageBox;
using System.Threading.Tasks;
using System.Linq;
using Newtonsoft.Json.Linq;
using Window = HandyControl.Controls.Window;
using TApplication;

namespace GalroZa
{
    /// <summary>
    /// StockSearchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockSearchWindow : Window
    {
        bool isDataLoadFinished = false;//页面数据加载完成
        //keyText关键字检查中,避免重复请求数据标志
        private bool isKeyTextChecking = false;
        private string checkedKeyText = "";//已成功检索词条
        private string searchingKeyText = "";//检索中的词条
        private bool isCloseAfterSel;//选择后关闭界面
        private Action closeCallback;//关闭界面回调
        //选择成功回调
        private Action<string, string, string, string, string> selCallback;


        private StockSearchWindowContextData windowData;//数据使用

        public StockSearchWindow()
        {
            InitializeComponent();
        }

        public StockSearchWindow(bool isCloseAfterSel = false, Action closeCallback = null
            , Action<string, string, string, string, string> selCallback = null)
        {
            InitializeComponent();

            this.isCloseAfterSel = isCloseAfterSel;
            this.closeCallback = closeCallback;
            this.selCallback = selCallback;

            this.Loaded += (a, b) =>
            {
                this.windowData = new StockSearchWindowContextData();
                this.DataContext = this.windowData;

#if DEBUG

                searchBarKeyword.Text = "000001";
#endif

                this.isDataLoadFinished = true;
            };
        }
        /// <summary>
        /// open StockSearchWindow
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="isCloseAfterSel"></param>
        /// <param name="isDialog"></param>
        /// <param name="closeCallback"></param>
        /// <param name="selCallback"></param>
        public static void ShowSelf(System.Windows.Window owner, bool isCloseAfterSel = false, bool isDialog = false
            , Action closeCallback = null, Action<string, string, string, string, string> selCallback = null)
        {
            Func<Window> funcCreateWin = () =>
            {
                return new StockSearchWindow(isCloseAfterSel, closeCallback, selCallback);
            };
            Tools.ShowConfigableComponent_Internal(owner, funcCreateWin, false, false, Tools.DialogueGridLength.Big, false, false, false, null);
        }

        //是否拥有焦点标志
        private bool containFocus = false;
        #region 函数事件响应
        #region 窗体相关事件

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                if (this.containFocus)
                {
                    this.searchBarKeyword.Focus();
                    this.searchBarKeyword.SelectionStart = this.searchBarKeyword.Text.Length;
                    this.searchBarKeyword.SelectionLength = 0;
                }
            }
        }
        /// <summary>
        /// window loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, EventArgs e)
        {
            this.containFocus = true;
            this.searchBarKeyword.Focus();
            this.searchBarKeyword.SelectionStart = this.searchBarKeyword.Text.Length;
            this.searchBarKeyword.SelectionLength = 0;
        }

        /// <summary>
        /// window closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            this.closeCallback?.Invoke();
        }


        #endregion

        #region 特定控件事件
        /// <summary>
        /// 搜索板内容改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.isDataLoadFinished)
                return;
            this.checkConditions(true);
        }

        private void checkConditions(bool isTextChangedCheck)
        {
            //自动请求数据
            var keyText = this.searchBarKeyword.Text.Trim();
            if (string.IsNullOrWhiteSpace(keyText))
                return;
            if (isTextChangedCheck && keyText == this.checkedKeyText)
                return;
            this.startStockCodeSearch(keyText);
        }

        private async void startStockCodeSearch(string keyText)
        {
            async Task endSearchCallback(StockApi_SearchResult stockApi_SearchResult)
            {
                // Text typed while this search ran is searched now; the same text is not
                // searched again, also when its search failed.
                await Tools.RunInUIThread(() =>
                {
                    this.isKeyTextChecking = false;
                    if (this.searchBarKeyword.Text.Trim() != keyText)
                        this.checkConditions(true);
                });
            }
            if (this.isKeyTextChecking)
                return;
            this.isKeyTextChecking = true;
            this.searchingKeyText = keyText;
            await TAppHelper.StockSearch(keyText, awaitResultPageLoadFinished, endSearchCallback);
        }

        /// <summary>
        /// 处理收到的搜索结果
        /// </summary>
        /// <param name="stockApi_SearchResult"></param>
        private async Task awaitResultPageLoadFinished(StockApi_SearchResult stockApi_SearchResult)
        {
            await Tools.RunInUIThread(() =>
            {
                // The results belong to the text searched, which may differ from the box by now.
                var keyText = this.searchingKeyText;

                //更新stockSearchItemList
                this.windowData.StockSearchItemList.Clear();

                for (int i = 0; i < stockApi_SearchResult.StockApi_SearchItemList.Count; i++)
                {

                    var item = stockApi_SearchResult.StockApi_SearchItemList[i];
                    StockSearchItem stockSearchItem = new StockSearchItem()
                    {
                        StockTitle = item.StockTitle,
                        StockCode = item.StockCode,
                        SecurityTypeName = item.SecurityTypeName,
                        PinYin = item.PinYin,
                        QuoteID = item.QuoteID,
                        InnerCode = item.InnerCode,
                    };
                    this.windowData.StockSearchItemList.Add(stockSearchItem);
                }

                this.windowData._TotalCount = stockApi_SearchResult.TotalCount;
                windowData.NotifyAllPropertyChanged();
                this.checkedKeyText = keyText;
            });
        }
        /// <summary>
        /// 搜索框键盘按键响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBar_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.checkConditions(false);
            }
        }

        /// <summary>
        /// 搜索列表选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewStock_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var el = sender as ListBox;
            if (el == null || el.SelectedIndex < 0 || el.SelectedIndex >= this.windowData.StockSearchItemList.Count)
                return;
            var item = this.windowData.StockSearchItemList[el.SelectedIndex];
            this.selCallback?.Invoke(item.StockCode, item.StockTitle, item.QuoteID, item.SecurityTypeName, item.InnerCode);

            if (this.isCloseAfterSel)
                this.Close();
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// 搜索列表项
    /// </summary>
    public class StockSearchItem : System.ComponentModel.INotifyPropertyChanged
    {
        private string stockTitle;
        private string stockCode;
        private string securityTypeName;
        private string pinYin;
        private string quoteID;
        private string innerCode;


        public string StockTitle
        {
            get { return this.stockTitle; }
            set { this.stockTitle = value; }
        }
        public string StockCode
        {
            get { return this.stockCode; }
            set { this.stockCode = value; }
        }

        public string SecurityTypeName
        {
            get { return this.securityTypeName; }
            set { this.securityTypeName = value; }
        }

        public string PinYin
        {
            get { return this.pinYin; }
            set { this.pinYin = value; }
        }
        public string QuoteID
        {
            get { return this.quoteID; }
            set { this.quoteID = value; }
        }
        public string InnerCode
        {
            get { return this.innerCode; }
            set { this.innerCode = value; }
        }



        #region 对象属性改变事件
        /// <summary>
        /// 属性改变时触发的事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知所有属性更新
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            this.PropertyChanged?.Invoke
            (
                this,
                new System.ComponentModel.PropertyChangedEventArgs("")
            );
        }
        #endregion
    }


    /// <summary>
    /// 股票搜索列表数据
    /// </summary>
    public class StockSearchWindowContextData : System.ComponentModel.INotifyPropertyChanged
    {
        public int _TotalCount;
        public ObservableCollection<StockSearchItem> _StockSearchItemList = new ObservableCollection<StockSearchItem>();


        public int TotalCount
        {
            set { this._TotalCount = value; }
        }
        public string TotalCountTip
        {
            get
            {
                return $"{this._StockSearchItemList.Count}/{this._TotalCount}";
            }
        }


        public Visibility TotalCountTipVisibility
        {
            get
            {
                return this._TotalCount > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public ObservableCollection<StockSearchItem> StockSearchItemList
        {
            get { return this._StockSearchItemList; }
            set { this._StockSearchItemList = value; }
        }

        #region 对象属性改变事件
        /// <summary>
        /// 属性改变时触发的事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知所有属性更新
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            this.PropertyChanged?.Invoke
            (
                this,
                new System.ComponentModel.PropertyChangedEventArgs("")
            );
        }
        #endregion
    }
}
