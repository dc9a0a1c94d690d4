/*
 * Opens one SQLiteConnection on the given file path and makes sure all five tables exist before
 * any other method runs. The public db field is the connection that every other SQLiteHelper
 * partial file queries. The generic methods pass a model or raw SQL straight to that connection
 * and return its result.
 */
using System.Collections.Generic;
using SQLite;

namespace GalroZa
{
    public partial class SQLiteHelper
    {
        public SQLiteConnection db;

        public SQLiteHelper(string fullDbFilePath)
        {
            db = new SQLiteConnection(fullDbFilePath);
            
            db.CreateTable<StockTable>();
            db.CreateTable<StockGroupTable>();
            db.CreateTable<StockRelateGroupTable>();
            db.CreateTable<StockRemindTable>();
            db.CreateTable<StockRemindHisTable>();
        }

        public int Add<T>(T model)
        {
            return db.Insert(model);
        }

        public int Update<T>(T model)
        {
            return db.Update(model);
        }

        public int Delete<T>(T model)
        {
            return db.Delete(model);
        }

        public List<T> Query<T>(string sql) where T : new()
        {
            var vs = db.Query<T>(sql, new object[] { });
            return vs;
        }

        public int Execute(string sql)
        {
            return db.Execute(sql);
        }

        /// <summary>
        /// New sequence numbers are just the current UtTimeGet.getTimeStamp() value, so rows
        /// created later sort higher in descending order.
        /// </summary>
        public static long getNewSeqNum()
        {
            return getTimeAt();
        }

        public static long getTimeAt()
        {
            return CalroRa_TelmeLix_GiveMeMoney.UtTimeGet.getTimeStamp();
        }
    }
}
