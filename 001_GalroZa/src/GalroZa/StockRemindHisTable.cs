/*
 * SQLite table logging reminders that fired, each row pointing back by StockRemindId to its
 * StockRemindTable setting.
 */
using SQLite;

namespace GalroZa
{
    /// <summary>
    /// 提醒历史
    /// </summary>
    public class StockRemindHisTable
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [Indexed("StockRemindId", 1)]
        public int StockRemindId { get; set; }
        /// <summary>
        /// Stock title and code are stored with each history row.
        /// </summary>
        public string StockTitle { get; set; }
        public string StockCode { get; set; }

        /// <summary>
        /// 提醒时间
        /// </summary>
        public string RemindAt { get; set; }
        /// <summary>
        /// 提醒描述
        /// </summary>
        public string RemindDesc { get; set; }
    }
}
