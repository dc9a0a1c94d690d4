using System;
using System.Linq;
using System.Web;

namespace GalroZa
{
    /// <summary>
    /// 股票分组请求：在本机数据库（AppContext.gSQLiteHelper）中完成
    /// </summary>
    public static class HttpManager
    {
        /// <summary>
        /// 新建分组，body 为 "title=分组名"；已有同名分组或名称为空时返回 false
        /// </summary>
        public static bool REQUEST_POST_STOCKGROUP_INSERTED(string body)
        {
            string title = HttpUtility.ParseQueryString(body)["title"]?.Trim();
            if (string.IsNullOrEmpty(title) || AppContext.gSQLiteHelper.StockGroupTable_ExistByStockGroupTitle(title))
            {
                return false;
            }
            return AppContext.gSQLiteHelper.StockGroupTable_Add(new StockGroupTable { StockGroupTitle = title, SeqNum = SQLiteHelper.getNewSeqNum() });
        }

        /// <summary>
        /// 分组上移一位（与上一个分组交换序号）
        /// </summary>
        public static bool REQUEST_POST_STOCKGROUP_SEQNUM_BIGGER(string stockGroupId)
        {
            return SwitchWithNeighbour(int.Parse(stockGroupId), -1);
        }

        /// <summary>
        /// 分组下移一位（与下一个分组交换序号）
        /// </summary>
        public static bool REQUEST_POST_STOCKGROUP_SEQNUM_SMALLER(string stockGroupId)
        {
            return SwitchWithNeighbour(int.Parse(stockGroupId), 1);
        }

        private static bool SwitchWithNeighbour(int stockGroupId, int step)
        {
            var groups = AppContext.gSQLiteHelper.StockGroupTable_GetAll();
            int index = groups.FindIndex(g => g.Id == stockGroupId);
            int other = index + step;
            if (index < 0 || other < 0 || other >= groups.Count)
            {
                return false;
            }
            // The two swap places, then the numbers run down from the largest one, so groups
            // added in the same second (equal numbers) get an order of their own.
            (groups[index], groups[other]) = (groups[other], groups[index]);
            long top = groups.Max(g => g.SeqNum);
            for (int i = 0; i < groups.Count; i++)
            {
                if (groups[i].SeqNum != top - i)
                {
                    groups[i].SeqNum = top - i;
                    AppContext.gSQLiteHelper.Update(groups[i]);
                }
            }
            return true;
        }
    }
}
