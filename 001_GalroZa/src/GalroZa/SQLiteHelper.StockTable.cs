using System;
using System.Collections.Generic;
using System.Linq;
using CalroRa_TelmeLix_GiveMeMoney;
using SQLite;

namespace GalroZa
{
    public partial class SQLiteHelper
    {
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

        public bool StockTable_ToTop(string Id)
        {
            // First throws when no row matches Id, so the id must already exist.
            StockTable st = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).First();
            // Puts the row 30*60*60 ahead of now, so later inserts (which use now) still sort
            // below it until that time has passed.
            st.ShowSeqNum = CalroRa_TelmeLix_GiveMeMoney.UtTimeGet.getTimeStamp() + 30 * 60 * 60;
            db.Update(st);
            return true;
        }

        public bool StockTable_ToBottom(string Id)
        {
            StockTable st = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).First();
            // Puts the row 30*60*60 behind now; the +1 keeps it from tying with a value set by
            // ToTop in the same second.
            st.ShowSeqNum = CalroRa_TelmeLix_GiveMeMoney.UtTimeGet.getTimeStamp() + 1 - 30 * 60 * 60;
            db.Update(st);
            return true;
        }

        public bool StockTable_ToTopMoveOne(string Id)
        {
            // Display order is ShowSeqNum descending: index 0 is the top row.
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                if (ls[i1].Id.Equals(Id))
                {
                    // Already at the top; false means nothing moved, and an unknown Id falls
                    // through to true.
                    if (i1 == 0)
                    {
                        // this is first
                        return false;
                    }

                    // switch seqnum
                    long tmpSeqNum = ls[i1 - 1].ShowSeqNum;
                    ls[i1 - 1].ShowSeqNum = ls[i1].ShowSeqNum;
                    ls[i1].ShowSeqNum = tmpSeqNum;


                    // Both rows are written without a transaction, so a failure between the two
                    // updates leaves them with the same number.
                    db.Update(ls[i1 - 1]);

                    db.Update(ls[i1]);

                    break;
                }
            }
            return true;
        }

        public bool StockTable_ToBottomMoveOne(string Id)
        {
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                if (ls[i1].Id.Equals(Id))
                {
                    // Already at the bottom; false means nothing moved.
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

        public bool StockTable_RemoveTop(string Id)
        {
            var ls = db.Table<StockTable>().Where(o => o.Id.Equals(Id)).ToList();

            if (ls.Count > 0)
            {
                // Resets the row to the current time, the same value a new row would get, which
                // drops any ToTop or ToBottom offset.
                ls[0].ShowSeqNum = UtTimeGet.getTimeStamp();
                db.Update(ls[0]);
            }
            return true;
        }

        /// <summary>
        /// Swaps the numbers held in the two passed objects; their ShowSeqNum must match the stored
        /// rows for the swap to reflect the shown order.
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
            // The list is read once; later writes change only these objects, so both passes work
            // on the in-memory numbers.
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            //move src after to end list
            for (int i1 = ls.Count - 1; i1 >= 0; i1--)
            {
                // Scans from the bottom for the last row ranking below dst; if none is found it
                // stops at index 0.
                if ((ls[i1].ShowSeqNum < dstSt.ShowSeqNum) || (i1 == 0))
                {
                    // 4 7 6 5 3 2 1
                    long tmpSeqNum = dstSt.ShowSeqNum;
                    for (
                        int i2 = i1 + 1;
                        i2 < ls.Count;
                        i2++
                        )
                    {
                        // Rows are matched by number and Id; srcSt takes dst's old number instead
                        // of being written here.
                        if (
                            (ls[i2].ShowSeqNum.CompareTo(srcSt.ShowSeqNum) == 0) &&
                            (ls[i2].Id.Equals(srcSt.Id))
                           )
                        {
                            // 4 7 6 5 3 2 1 //srcSt
                            srcSt.ShowSeqNum = tmpSeqNum;
                            // 4 1 6 5 3 2 1 //tmp1
                        }
                        else
                        {
                            // Shifts each row below dst by one slot: the row takes the number held
                            // before it, and its own number carries to the next row.
                            long rowSeqNum = ls[i2].ShowSeqNum;
                            ls[i2].ShowSeqNum = tmpSeqNum;
                            db.Update(ls[i2]);
                            tmpSeqNum = rowSeqNum;
                            // 4 1 1 5 3 2 1 //如果不是srcSt，进行swap();种子 5
                            // 4 1 6 1 3 2 1 //如果不是srcSt，进行swap();种子 3
                            // 4 1 6 5 1 2 1 //如果不是srcSt，进行swap();种子 2   
                        }
                    }

                    break;
                }
            }

            //进行完srcSt向下位移移动后，再进行srcSt向上的insert before操作
            for (int i1 = ls.Count - 1; i1 >= 0; i1--)
            {
                // The second pass finds the same boundary again, now using the shifted numbers.
                if ((ls[i1].ShowSeqNum < dstSt.ShowSeqNum) || (i1 == 0))
                {
                    // i2 starts at i1 + 1, which is past the end of the list when i1 is the last
                    // index.
                    for (int i2 = i1 + 1; i2 > 0; i2--)
                    {
                        // insert before srcSt to dstSt
                        long rowSeqNum = ls[i2 - 1].ShowSeqNum;
                        ls[i2 - 1].ShowSeqNum = ls[i2].ShowSeqNum;
                        db.Update(ls[i2 - 1]);

                        db.Update(ls[i2]);
                        // 4 1 6 5 1   2 1    1 6 5 1  下一步to return
                        if (ls[i2].Id.Equals(srcSt.Id))
                        {

                            return true;
                        }
                    }

                    break;
                }
            }
            return true;
        }

        public bool StockTable_InsertAfter(StockTable srcSt, StockTable dstSt)
        {
            // InsertAfter mirrors InsertBefore, walking from the top and shifting rows upward
            // instead.
            List<StockTable> ls = db.Table<StockTable>().OrderByDescending(o => o.ShowSeqNum).ToList();

            //move src after to end list
            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                // Scans from the top for the first row ranking below dst; index 0 is taken at once
                // because of the i1 == 0 test.
                if ((ls[i1].ShowSeqNum < dstSt.ShowSeqNum) || (i1 == 0))
                {
                    // 4 7 6[dst is 6] 5 3 2 1
                    long tmpSeqNum = dstSt.ShowSeqNum;
                    for (
                        int i2 = i1 - 1;
                        i2 >= 0;
                        i2--
                        )
                    {
                        if (
                            (ls[i2].ShowSeqNum.CompareTo(srcSt.ShowSeqNum) == 0) &&
                            (ls[i2].Id.Equals(srcSt.Id))
                           )
                        {
                            // 4 7 6 5 3 2 1 
                            srcSt.ShowSeqNum = tmpSeqNum;
                            // 4 7 6 1 3 2 1 
                        }
                        else
                        {
                            long rowSeqNum = ls[i2].ShowSeqNum;
                            ls[i2].ShowSeqNum = tmpSeqNum;
                            db.Update(ls[i2]);
                            tmpSeqNum = rowSeqNum;
                            // 4 7 1[dst is 6] 3 2 1 
                            // 4 7 1 1 3 2 1 
                            // 4 7 6 1 6 2 1 
                            // 4 7 6 5 6 2 1 
                        }
                    }

                    break;
                }
            }

            //进行完srcSt向下位移移动后，再进行srcSt向上的insert before操作
            for (int i1 = 0; i1 < ls.Count; i1++)
            {
                if ((ls[i1].ShowSeqNum < dstSt.ShowSeqNum) || (i1 == 0))
                {
                    // Each step copies the number of the row below into the row above and writes
                    // both.
                    for (int i2 = i1 - 1; i2 >= 0; i2--)
                    {
                        // insert before srcSt to dstSt
                        long rowSeqNum = ls[i2].ShowSeqNum;
                        ls[i2].ShowSeqNum = ls[i2 + 1].ShowSeqNum;
                        db.Update(ls[i2]);

                        db.Update(ls[i2 + 1]);

                        // 4   7 6 1    1   5 2 1  [dst is 6] 
                        // 4   7 6 1    5   1 2 1  
                        // 4   7 6 1    5   3 1 1 
                        // 4   7 6 1    5   3 2 1 
                        // 4   7 6 1    5   3 2 1 
                        if (ls[i2].Id.Equals(srcSt.Id))
                        {

                            return true;
                        }
                    }

                    break;
                }
            }
            return true;
        }

        public bool Stock_IsInStockGroup(string StockId)
        {
            // Returns true when the stock belongs to at least one group.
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
