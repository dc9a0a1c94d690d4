using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalroZa;

namespace StockHelper
{
    /// <summary>
    /// 股票行情：按分组取本机股票的行情（StockApiV2）
    /// </summary>
    public class StockManager
    {
        public static StockManager Instance = new StockManager();

        /// <summary>
        /// 程序退出中，不再刷新
        /// </summary>
        public bool IsExiting;

        /// <summary>
        /// 最近一次刷新得到的行情
        /// </summary>
        public List<StockApi_StockQuote> StockQuoteList { get; private set; } = new List<StockApi_StockQuote>();

        /// <summary>
        /// 后台刷新分组 stockGroupId（0 为全部股票）中股票的行情
        /// </summary>
        public Task Refresh(int stockGroupId)
        {
            if (IsExiting || GalroZa.AppContext.IsStopStockApi)
            {
                // Returns without touching StockQuoteList.
                return Task.CompletedTask;
            }
            SQLiteHelper helper = GalroZa.AppContext.gSQLiteHelper;
            // The database read runs on the caller's thread. Only the quote request runs in the
            // background.
            List<StockTable> stocks = stockGroupId == 0 ? helper.StockTable_GetAll() : helper.StockTable_GetAllToShowByStockGroupId(stockGroupId);
            List<string> quoteIds = stocks.Select(s => s.QuoteID).Where(id => !string.IsNullOrEmpty(id)).ToList();
            if (quoteIds.Count == 0)
            {
                // An empty list replaces the old quotes at once.
                StockQuoteList = new List<StockApi_StockQuote>();
                return Task.CompletedTask;
            }
            return Task.Run(() =>
            {
                try
                {
                    // On failure StockQuoteList keeps its previous value. The task still completes
                    // normally because the exception is caught.
                    StockQuoteList = StockApiV2.StockApi_GetStockQuoteData(quoteIds).StockApi_StockQuoteList;
                }
                catch (Exception e)
                {
                    GalroZa.AppContext.PushException(e);
                }
            });
        }
    }
}
