/*
 * Exposes one quote snapshot as a five-level order book for WPF data binding, with a price and an
 * amount for sell levels 1 to 5 and buy levels 1 to 5, plus a brush for each level. Every getter
 * reads SingleStockDetailResult.detail at the moment it is called. Numbers are formatted with
 * DecimalCount, and colours come from MarketTool.GetColorByTradePrice given the level price, the
 * previous close and QuoteID. No property raises its own change. The owner fills the three public
 * fields and then calls NotifyAllPropertyChanged so bound views re-read everything. One shared
 * object is created by the static constructor and reached through Instance.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace GalroZa.enties
{
    /// <summary>
    /// INotifyPropertyChanged is implemented, but every data property is get-only and computed. The
    /// change signal therefore comes only from an explicit NotifyAllPropertyChanged call, never
    /// from assigning the public fields.
    /// </summary>
    public class StockSingleDetailData : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned once by the static constructor before any member of the type is first used.
        /// Because it is a public non-readonly field it can be reassigned, and anything that kept
        /// the earlier object keeps reading that one.
        /// </summary>
        public static StockSingleDetailData Instance;

        /// <summary>
        /// Sell side, levels 1 to 5: each getter goes through SingleStockDetailResult.detail, so
        /// that data must be in place before a binding reads these properties. Each value is passed
        /// to ToDecimalString with the current DecimalCount, so a new DecimalCount only shows up on
        /// the next read, usually after NotifyAllPropertyChanged.
        /// </summary>
        public string SellPrice_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellPrice_1.ToDecimalString(DecimalCount);
            }
        }
        public string SellAmount_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellAmount_1.ToDecimalString(DecimalCount);
            }
        }
        public string SellPrice_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellPrice_2.ToDecimalString(DecimalCount);
            }
        }
        public string SellAmount_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellAmount_2.ToDecimalString(DecimalCount);
            }
        }
        public string SellPrice_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellPrice_3.ToDecimalString(DecimalCount);
            }
        }
        public string SellAmount_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellAmount_3.ToDecimalString(DecimalCount);
            }
        }
        public string SellPrice_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellPrice_4.ToDecimalString(DecimalCount);
            }
        }
        public string SellAmount_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellAmount_4.ToDecimalString(DecimalCount);
            }
        }
        public string SellPrice_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellPrice_5.ToDecimalString(DecimalCount);
            }
        }
        public string SellAmount_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.sellAmount_5.ToDecimalString(DecimalCount);
            }
        }

        /// <summary>
        /// Buy side mirrors the sell side exactly: the same formatting call and the same
        /// DecimalCount, reading buyPrice_n and buyAmount_n instead of the sell fields.
        /// </summary>
        public string BuyPrice_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyPrice_1.ToDecimalString(DecimalCount);
            }
        }
        public string BuyAmount_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyAmount_1.ToDecimalString(DecimalCount);
            }
        }
        public string BuyPrice_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyPrice_2.ToDecimalString(DecimalCount);
            }
        }
        public string BuyAmount_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyAmount_2.ToDecimalString(DecimalCount);
            }
        }
        public string BuyPrice_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyPrice_3.ToDecimalString(DecimalCount);
            }
        }
        public string BuyAmount_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyAmount_3.ToDecimalString(DecimalCount);
            }
        }
        public string BuyPrice_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyPrice_4.ToDecimalString(DecimalCount);
            }
        }
        public string BuyAmount_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyAmount_4.ToDecimalString(DecimalCount);
            }
        }
        public string BuyPrice_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyPrice_5.ToDecimalString(DecimalCount);
            }
        }
        public string BuyAmount_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SingleStockDetailResult.detail.buyAmount_5.ToDecimalString(DecimalCount);
            }
        }

        /// <summary>
        /// Each colour getter builds a new SolidColorBrush on every read, so one full refresh that
        /// re-reads all ten colour properties allocates ten brushes. The colour itself is whatever
        /// MarketTool.GetColorByTradePrice returns for this level's price, the shared preClosePx
        /// and QuoteID.
        /// </summary>
        public SolidColorBrush Sell_1_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.sellPrice_1, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Sell_2_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.sellPrice_2, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Sell_3_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.sellPrice_3, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Sell_4_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.sellPrice_4, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Sell_5_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.sellPrice_5, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }

        /// <summary>
        /// Buy-side colours pass the same preClosePx and QuoteID as the sell side. Only the price
        /// argument changes from level to level.
        /// </summary>
        public SolidColorBrush Buy_1_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.buyPrice_1, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Buy_2_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.buyPrice_2, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Buy_3_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.buyPrice_3, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Buy_4_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.buyPrice_4, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }
        public SolidColorBrush Buy_5_Foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new SolidColorBrush(MarketTool.GetColorByTradePrice(SingleStockDetailResult.detail.buyPrice_5, SingleStockDetailResult.detail.preClosePx, QuoteID));
            }
        }

        /// <summary>
        /// Used only as the third argument of the colour calls, not for any of the number
        /// formatting. It should be set together with SingleStockDetailResult so colours and data
        /// describe the same quote.
        /// </summary>
        public string QuoteID;
        /// <summary>
        /// Defaults to 0 until the owner sets it. The same value is passed for prices and for
        /// amounts, so the two columns can't use different decimal counts.
        /// </summary>
        public int DecimalCount;
        /// <summary>
        /// Holds the snapshot every getter reads. Replacing it raises nothing by itself, so the
        /// view keeps showing the old values until NotifyAllPropertyChanged is called.
        /// </summary>
        public StockApi_GetSingleStockDetailResult SingleStockDetailResult;

        /// <summary>
        /// Raised only from NotifyAllPropertyChanged in this class, and always with an empty
        /// property name rather than individual names.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyAllPropertyChanged()
        {
            // An empty name tells the bindings that every price, volume and colour property
            // changed. The getters read SingleStockDetailResult live and cache nothing, so the
            // caller must replace the data and set DecimalCount and QuoteID before calling this.
            // Otherwise the view re-reads a mix of old and new values.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(""));
        }


        /// <summary>
        /// The runtime runs a static constructor at most once, before the first access to Instance
        /// or any other member. Every reader of Instance therefore gets the same object without
        /// extra locking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StockSingleDetailData()
        {
            StockSingleDetailData.Instance = new StockSingleDetailData();
        }
    }
}
