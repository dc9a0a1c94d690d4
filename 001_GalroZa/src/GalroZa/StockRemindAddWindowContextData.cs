/*
 * Holds the stock fields of the add-alert window as a data-binding context. Setting a property
 * raises no event by itself. A caller sets the values it needs and then calls
 * NotifyAllPropertyChanged once, so that bound controls re-read every announced member together.
 */
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace GalroZa
{
    /// <summary>
    /// wwindow 窗口 上下文数据类
    /// </summary>
    public class StockRemindAddWindowContextData : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only from NotifyAllPropertyChanged. It stays null until a binding or other
        /// listener subscribes, which is why each invoke is null-conditional.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知 所有属性哦 发生变化了
        /// </summary>
        public void NotifyAllPropertyChanged(){
            // One event is raised per bindable member, each named with nameof so the strings
            // follow a rename. The public field stockApi_StockQuote is not announced, so a change
            // to it reaches no binding through this event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StockTitle)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StockCode)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PinYin)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(QuoteID)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(InnerCode)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ZuiXinPrice)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ZhangDiePrice)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ZhangDieRate)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ZuoShouPrice)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(JinKaiPrice)));
            // Announcing the stockData object itself also makes bindings on paths through it, such
            // as stockData.Something, evaluate again.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(stockData)));
        }

        /// <summary>
        /// 股票标题
        /// </summary>
        public string StockTitle { get; set; }
        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockCode { get; set; }
        /// <summary>
        /// 股票拼音缩写
        /// </summary>
        public string PinYin { get; set; }
        /// <summary>
        /// 报价id
        /// </summary>
        public string QuoteID { get; set; }
        /// <summary>
        /// 内部代码
        /// </summary>
        public string InnerCode { get; set; }
        /// <summary>
        /// 最新价格
        /// </summary>
        public string ZuiXinPrice { get; set; }
        /// <summary>
        /// 涨跌价格
        /// </summary>
        public string ZhangDiePrice { get; set; }
        /// <summary>
        /// 涨跌幅度
        /// </summary>
        public string ZhangDieRate { get; set; }
        /// <summary>
        /// 昨收价格
        /// </summary>
        public string ZuoShouPrice { get; set; }
        /// <summary>
        /// 今开价格
        /// </summary>
        public string JinKaiPrice { get; set; }

        /// <summary>
        /// 股票相关数据
        /// </summary>
        public enties.StockData stockData { get; set; }
        /// <summary>
        /// 股票搜索候选结果集合
        /// </summary>
        public StockApi_StockQuote stockApi_StockQuote;
    }
}
