using System;
using System.Threading.Tasks;
using GalroZa;

namespace TApplication
{
    public static class TAppHelper
    {
        /// <summary>
        /// 后台检索股票（StockApiV2.Search），有结果时 onResult，结束时（含失败，结果为 null）onEnd
        /// </summary>
        public static async Task StockSearch(string key, Func<StockApi_SearchResult, Task> onResult, Func<StockApi_SearchResult, Task> onEnd)
        {
            StockApi_SearchResult result = null;
            try
            {
                result = await Task.Run(() => StockApiV2.Search(key));
                // If onResult throws, that is also pushed, and onEnd then gets a non-null result.
                await onResult(result);
            }
            catch (Exception e)
            {
                GalroZa.AppContext.PushException(e);
            }
            finally
            {
                // onEnd always runs. An exception from onEnd reaches the caller.
                await onEnd(result);
            }
        }
    }
}
