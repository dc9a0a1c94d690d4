/*
 * Reads and writes stock groups, the links between groups and stocks, and stock reminder rows
 * through the db connection opened in the SQLiteHelper constructor. Groups are listed by SeqNum,
 * highest first, and two groups trade places by swapping their SeqNum values. Group membership is
 * kept as (StockGroupId, StockId) rows in StockRelateGroupTable: the add method skips a pair that
 * is already there, and deleting a group also deletes its links. Reminders are read joined with
 * StockTable into StockRemind_Stock_TableItem, and their last-reminder fields are written back by
 * StockRemindTable_UpdateRemindHis. The bool-returning write methods here return true on every
 * path that completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using CalroRa_TelmeLix_GiveMeMoney;

namespace GalroZa
{
    public partial class SQLiteHelper
    {
        
        /// <summary>
        /// Sets isExist to true when at least one group has exactly this title. The return value is
        /// true on every path, so it only means the query ran.
        /// </summary>
        public bool StockGroupTable_ExistByStockGroupTitle(string stockGroupTitle, out bool isExist)
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.StockGroupTitle == stockGroupTitle).ToList();
            if (vs.Count > 0)
            {
                isExist = true;
            }
            else
            {
                isExist = false;
            }
            return true;
        }

        /// <summary>
        /// Same title match as the overload above, but the existence result is the return value
        /// itself.
        /// </summary>
        public bool StockGroupTable_ExistByStockGroupTitle(string stockGroupTitle)
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.StockGroupTitle == stockGroupTitle).ToList();
            if (vs.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool StockGroupTable_Add(StockGroupTable stockGroupTable)
        {
            db.Insert(stockGroupTable);
            return true;
        }

        /// <summary>
        /// Treats the title as the key: the row is inserted only when no group already has that
        /// title. Nothing tells the caller whether the insert happened.
        /// </summary>
        public void StockGroupTable_AddIfNotExist(StockGroupTable stockGroupTable)
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.StockGroupTitle == stockGroupTable.StockGroupTitle).ToList();
            if (vs.Count == 0)
            {
                db.Insert(stockGroupTable);
            }
        }

        /// <summary>
        /// Deletes the group and then every StockRelateGroupTable row pointing at it, so no
        /// membership link is left behind for a missing group. An unknown Id deletes nothing.
        /// </summary>
        public bool StockGroupTable_DeleteById(int Id)
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.Id == Id).ToList();
            if (vs.Count > 0)
            {
                db.Table<StockGroupTable>().Delete(v => v.Id == Id);
                db.Table<StockRelateGroupTable>().Delete(v => v.StockGroupId == Id);
            }

            return true;
        }

        /// <summary>
        /// The caller passes both current SeqNum values, and each row gets the other's. For
        /// example, group 3 at 100 and group 5 at 200 end with group 3 at 200 and group 5 at 100.
        /// If either Id is missing, that half is skipped and the other row is still updated.
        /// </summary>
        public bool StockGroupTable_SwitchSeqNum(int Id1, Int64 SeqNum1, int Id2, Int64 SeqNum2)
        {
            var vs1 = db.Table<StockGroupTable>().Where(v => v.Id == Id1).ToList();
            if (vs1.Count > 0)
            {
                vs1[0].SeqNum = SeqNum2;
                db.Update(vs1[0]);
            }

            var vs2 = db.Table<StockGroupTable>().Where(v => v.Id == Id2).ToList();
            if (vs2.Count > 0)
            {
                vs2[0].SeqNum = SeqNum1;
                db.Update(vs2[0]);
            }
            return true;
        }

        public bool StockGroupTable_UpdateStockGroupTilte(int Id, string StockGroupTitle)
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.Id == Id).ToList();
            if (vs.Count > 0)
            {
                vs[0].StockGroupTitle = StockGroupTitle;
                db.Update(vs[0]);
            }

            return true;
        }

        /// <summary>
        /// The Id &gt; 0 filter keeps every row that has a positive Id. Results are sorted by
        /// SeqNum descending, so the highest number comes first.
        /// </summary>
        public List<StockGroupTable> StockGroupTable_GetAll()
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.Id > 0)
                .OrderByDescending(v => v.SeqNum).ToList();
            return vs;
        }

        /// <summary>
        /// Same order as StockGroupTable_GetAll, but only groups whose IsOutShowBoxGroup is 0.
        /// </summary>
        public List<StockGroupTable> StockGroupTable_GetAllToShow()
        {
            var vs = db.Table<StockGroupTable>().Where(v => v.IsOutShowBoxGroup == 0)
                .OrderByDescending(v => v.SeqNum).ToList();
            return vs;
        }

        public List<StockRelateGroupTable> StockRelateGroupTable_GetAll()
        {
            return db.Query<StockRelateGroupTable>("select * from StockRelateGroupTable ");
        }

        /// <summary>
        /// The pair of StockGroupId and StockId is the key, so adding a stock to a group it is
        /// already in writes nothing.
        /// </summary>
        public bool StockRelateGroupTable_Add_IfNotExist(StockRelateGroupTable stockRelateGroupTable)
        {
            List<StockRelateGroupTable> lss = db.Query<StockRelateGroupTable>(
                "select * from StockRelateGroupTable where StockGroupId=? and StockId=?",
                stockRelateGroupTable.StockGroupId,
                    stockRelateGroupTable.StockId
                    );

            if (lss.Count == 0)
            {
                db.Insert(stockRelateGroupTable);
            }
            return true;
        }

        /// <summary>
        /// Only the first matching row is deleted; when there is no match, nothing happens.
        /// </summary>
        public bool StockRelateGroupTable_Del(int StockGroupId, string StockId)
        {
            List<StockRelateGroupTable> rows = db.Query<StockRelateGroupTable>(
                "select * from StockRelateGroupTable where StockGroupId=? and StockId=?",
                StockGroupId,
                    StockId
                );
            if (rows.Count > 0)
            {
                db.Delete(rows[0]);
            }
            return true;
        }

        /// <summary>
        /// Returns the StockTable rows whose Id appears in the group's links. Because the group Id
        /// is an int, the placeholder becomes plain digits; group 7, for example, gives
        /// "StockGroupId=7".
        /// </summary>
        public List<StockTable> StockTable_GetAllToShowByStockGroupId(int StockGroupId)
        {
            string sqlAppIdGetAll = @"select * from StockTable where Id in (select StockId from StockRelateGroupTable where StockGroupId={0})";
            string sql = sqlAppIdGetAll.Replace("{0}", StockGroupId.ToString());
            return db.Query<StockTable>(sql);
        }

        public List<StockTable> StockTable_GetAll()
        {
            var vs = db.Table<StockTable>().ToList();
            return vs;
        }

        /// <summary>
        /// The left join returns every reminder row, even one whose StockId has no StockTable row;
        /// in that case StockTitle, StockCode and QuoteID come back empty. Result columns map to
        /// StockRemind_Stock_TableItem properties by name.
        /// </summary>
        public List<StockRemind_Stock_TableItem> StockRemindTable_GetAll()
        {
            string sqlAppIdGetAll = @"select s.StockTitle,s.StockCode,s.QuoteID,sr.Id,sr.StockId,
sr.PriceUpIsUse,sr.PriceUpTo,sr.PriceDownIsUse,sr.PriceDownTo,
sr.RiZhangIsUse,sr.RiZhangTo,sr.RiDieIsUse,sr.RiDieTo,sr.LastRemindSecondsAt,sr.LastRemindType from StockRemindTable sr left join StockTable s on sr.StockId=s.Id";
            string sql = sqlAppIdGetAll;
            return db.Query<StockRemind_Stock_TableItem>(sql);
        }

        /// <summary>
        /// Only Id and AliasTitle are selected, so the other StockTable properties keep their
        /// defaults. A NULL AliasTitle fails the &lt;&gt; '' test, so such rows are left out as
        /// well.
        /// </summary>
        public List<StockTable> StockTable_GetAllAliasTitle()
        {
            string sqlAppIdGetAll = @"select Id,AliasTitle from StockTable where AliasTitle<>''";
            string sql = sqlAppIdGetAll;
            return db.Query<StockTable>(sql);
        }

        public void StockRemindTable_DelById(int Id)
        {
            db.Execute("delete from StockRemindTable where Id=?", Id);
        }

        public void StockRemindTable_DelByStockId(string StockId)
        {
            db.Execute("delete from StockRemindTable where StockId=?", StockId);
        }

        /// <summary>
        /// Stamps a reminder with what fired last and when. These are the LastRemindType and
        /// LastRemindSecondsAt values that StockRemindTable_GetAll reads back.
        /// </summary>
        public void StockRemindTable_UpdateRemindHis(int Id, int LastRemindType, int LastRemindSecondsAt)
        {
            db.Execute("update StockRemindTable set LastRemindType=? , LastRemindSecondsAt=? where Id=?", LastRemindType, LastRemindSecondsAt, Id);
        }

        /// <summary>
        /// Newest entries first by Id, at most limit rows.
        /// </summary>
        public List<StockRemindHisTable> StockRemindHisTable_GetAll(int limit)
        {
            return db.Query<StockRemindHisTable>("select * from StockRemindHisTable ORDER BY Id DESC limit " + limit);
        }

        public void StockRemindHisTable_DelAll()
        {
            db.Execute("delete from StockRemindHisTable ");
        }
    }


    /// <summary>
    /// Read-only shape for the StockRemindTable_GetAll join. Id is the reminder row's Id (sr.Id),
    /// not the stock's; the stock's key is in StockId. StockTitle, StockCode and QuoteID come from
    /// StockTable.
    /// </summary>
    public class StockRemind_Stock_TableItem
    {
        public int Id { get; set; }
        public string StockId { get; set; }
        /// <summary>
        /// 1->use 0>>not use
        /// 涨跌幅提醒：价格要高于某价格
        /// </summary>
        public int PriceUpIsUse { get; set; }
        public decimal PriceUpTo { get; set; }
        /// <summary>
        /// 1->use 0>>not use
        /// 涨跌幅提醒：价格要低于某价格
        /// </summary>
        public int PriceDownIsUse { get; set; }
        public decimal PriceDownTo { get; set; }
        /// <summary>
        /// 1->use 0>>not use
        /// 涨跌幅提醒：涨幅要高于某涨跌幅
        /// </summary>
        public int RiZhangIsUse { get; set; }
        public decimal RiZhangTo { get; set; }
        /// <summary>
        /// 1->use 0>>not use
        /// 涨跌幅提醒：跌幅要低于某涨跌幅
        /// </summary>
        public int RiDieIsUse { get; set; }
        public decimal RiDieTo { get; set; }


        public string StockTitle { get; set; }
        public string StockCode { get; set; }
        public string QuoteID { get; set; }

        public int LastRemindType { get; set; }
        public int LastRemindSecondsAt { get; set; }
    }
}
