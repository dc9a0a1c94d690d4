/*
 * Stores stocks and keeps their display order in ShowSeqNum, where the highest number is at the
 * top. Moving a stock to the top or bottom gives it a number relative to UtTimeGet.getTimeStamp().
 * Moving it by one step, or swapping two stocks, exchanges their numbers. Inserting a stock before
 * or after another reuses the same set of numbers in the new order. Other methods upsert rows, set
 * holding and alias fields with direct SQL, and check whether a stock is referenced by group links
 * or reminders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroRa_TelmeLix_GiveMeMoney;
using SQLite;

namespace GalroZa
{
    public partial class SQLiteHelper
    {
        /// <summary>
        /// Upsert keyed on Id: an existing row is overwritten with every column of the passed
        /// object, otherwise the object is inserted.
        /// </summary>
        public bool StockTable_AddOrUpdateById(StockTable stockTable)
        {
            var vs = db.Table<StockTable>().Where(v => v.Id == stockTable.Id).ToList();
            if (vs.Count > 0)
            {
                db.Update(stockTable);
            }
            else
            {
                db.Insert(stockTable);
            }

            return true;
        }

        public bool StockTable_AddIfNotExist(StockTable stockTable)
        {
            var vs = db.Table<StockTable>().Where(v => v.Id == stockTable.Id).ToList();
            if (vs.Count == 0)
            {
                db.Insert(stockTable);
            }
            return true;
        }

        /// <summary>
        /// A single UPDATE with no existence check; an unknown Id changes zero rows and still
        /// returns true.
        /// </summary>
        public bool StockTable_UpdateHold(
            long ChiCangAmount,
            decimal ChengBenPrice,
            int ChiCangBuyDayAt,
            string Id)
        {
            db.Execute(@"update StockTable set ChiCangAmount=?,ChengBenPrice=?,ChiCangBuyDayAt=? where Id=?",
                ChiCangAmount, ChengBenPrice, ChiCangBuyDayAt, Id);
            return true;
        }

        public bool StockTable_UpdateAliasTitle(
            string Id,
            string aliasTitle)
        {
            db.Execute(@"update StockTable set AliasTitle=? where Id=?",
              aliasTitle, Id);
            return true;
        }

        /// <summary>
        /// Expects a row with this Id to exist. It sets the row 30*60*60 = 108000 above the current
        /// getTimeStamp() value, which puts it ahead of every row whose number is below that.
        /// </summary>
        public bool StockTable_ToTop(string Id)
        {
            StockTable st = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).First();
            st.ShowSeqNum = CalroRa_TelmeLix_GiveMeMoney.UtTimeGet.getTimeStamp() + 30 * 60 * 60;
            db.Update(st);
            return true;
        }

        public bool StockTable_ToBottom(string Id)
        {
            StockTable st = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).First();
            // Puts the row 30*60*60 behind now; the +1 keeps it from tying with a value set by
            // ToTop in the same second. Rows added longer ago than that hold lower numbers, so
            // the row then goes one below the lowest.
            st.ShowSeqNum = Math.Min(CalroRa_TelmeLix_GiveMeMoney.UtTimeGet.getTimeStamp() + 1 - 30 * 60 * 60, db.Table<StockTable>().Min(o => o.ShowSeqNum) - 1);
            db.Update(st);
            return true;
        }

        /// <summary>
        /// Works on the full list sorted highest number first, and swaps numbers with the row just
        /// above. For example, with 300, 200 and 100, moving the 200 row gives it 300 and the old
        /// top row 200. Returns false only when the row is already first; an Id not in the list
        /// still returns true.
        /// </summary>
        public bool StockTable_ToTopMoveOne(string Id)
        {
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                if (ls[i1].Id.Equals(Id))
                {
                    if (i1 == 0)
                    {
                        // this is first
                        return false;
                    }

                    // switch seqnum
                    long tmpSeqNum = ls[i1 - 1].ShowSeqNum;
                    ls[i1 - 1].ShowSeqNum = ls[i1].ShowSeqNum;
                    ls[i1].ShowSeqNum = tmpSeqNum;


                    db.Update(ls[i1 - 1]);

                    db.Update(ls[i1]);

                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Mirror of StockTable_ToTopMoveOne: swaps numbers with the row just below, and returns
        /// false when the row is already last.
        /// </summary>
        public bool StockTable_ToBottomMoveOne(string Id)
        {
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                if (ls[i1].Id.Equals(Id))
                {
                    if (i1 == ls.Count - 1)
                    {
                        // this is last
                        return false;
                    }

                    // switch seqnum
                    long tmpSeqNum = ls[i1 + 1].ShowSeqNum;
                    ls[i1 + 1].ShowSeqNum = ls[i1].ShowSeqNum;
                    ls[i1].ShowSeqNum = tmpSeqNum;


                    db.Update(ls[i1 + 1]);

                    db.Update(ls[i1]);

                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the number back to the plain current timestamp, dropping the 108000 lead that
        /// StockTable_ToTop added.
        /// </summary>
        public bool StockTable_RemoveTop(string Id)
        {
            var ls = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).ToList();

            if (ls.Count > 0)
            {
                ls[0].ShowSeqNum = UtTimeGet.getTimeStamp();
                db.Update(ls[0]);
            }
            return true;
        }

        /// <summary>
        /// Swaps the numbers held in the two passed objects as given, without reading them again
        /// from the table. Each db.Update then writes every column of those objects.
        /// </summary>
        public bool StockTable_SwitchPostion(StockTable st1, StockTable st2)
        {
            long seqNum = st1.ShowSeqNum;
            st1.ShowSeqNum = st2.ShowSeqNum;
            st2.ShowSeqNum = seqNum;

            db.Update(st1);
            db.Update(st2);
            return true;
        }

        public bool StockTable_InsertBefore(StockTable srcSt, StockTable dstSt)
        {
            return StockTable_Insert(srcSt, dstSt, 0);
        }

        public bool StockTable_InsertAfter(StockTable srcSt, StockTable dstSt)
        {
            return StockTable_Insert(srcSt, dstSt, 1);
        }

        /// <summary>
        /// Moves src next to dst in display order (ShowSeqNum descending): offset 0 puts it right
        /// above dst, 1 right below. The rows keep the same set of numbers, handed out again in the
        /// new order; where numbers tie (rows added in the same second), they run down from the
        /// largest instead, as HttpManager does for groups. Only rows whose number changed are
        /// written. The two passed objects get their new numbers too.
        /// </summary>
        private bool StockTable_Insert(StockTable srcSt, StockTable dstSt, int offset)
        {
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();
            List<long> seqNums = ls.Select(o => o.ShowSeqNum).ToList();
            // When any number repeats, the slots are rebuilt to run down by one from the largest.
            // For example, 500, 500, 300 becomes 500, 499, 498, which gives every position its own
            // value.
            if (seqNums.Distinct().Count() < seqNums.Count)
            {
                seqNums = seqNums.Select((seqNum, i) => seqNums[0] - i).ToList();
            }
            // src comes from the fresh list, so values that might be stale in the passed srcSt are
            // not used.
            StockTable src = ls.Find(o => o.Id == srcSt.Id);
            if (src == null || srcSt.Id == dstSt.Id)
            {
                return false;
            }
            // dst is looked up after src is removed, so its index already allows for the gap.
            // Example: A, B, C, D with 40, 30, 20, 10; moving D before B removes D, finds B at 1,
            // and gives A, D, B, C. Assigning 40, 30, 20, 10 then writes D, B and C, but not A.
            ls.Remove(src);
            int dstIndex = ls.FindIndex(o => o.Id == dstSt.Id);
            if (dstIndex < 0)
            {
                return false;
            }
            ls.Insert(dstIndex + offset, src);
            for (int i = 0; i < ls.Count; i++)
            {
                if (ls[i].ShowSeqNum != seqNums[i])
                {
                    ls[i].ShowSeqNum = seqNums[i];
                    db.Update(ls[i]);
                }
            }
            // Copies the new numbers back into the caller's objects, so a later
            // StockTable_SwitchPostion or Update does not write old values.
            srcSt.ShowSeqNum = src.ShowSeqNum;
            dstSt.ShowSeqNum = ls.Find(o => o.Id == dstSt.Id).ShowSeqNum;
            return true;
        }

        /// <summary>
        /// True when the stock is linked to at least one group.
        /// </summary>
        public bool Stock_IsInStockGroup(string StockId)
        {
            List<StockRelateGroupTable> rows = db.Query<StockRelateGroupTable>(@"select * from StockRelateGroupTable where StockId=?", StockId);
            if (rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Stock_IsInStockRemindTable(string StockId)
        {
            List<StockRemindTable> rows = db.Query<StockRemindTable>(@"select * from StockRemindTable where StockId=?", StockId);
            if (rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
