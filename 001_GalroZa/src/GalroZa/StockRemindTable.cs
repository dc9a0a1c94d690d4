using SQLite;

namespace GalroZa
{
    /// <summary>
    /// 价格提醒设置表
    /// </summary>
    public class StockRemindTable
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// Nothing here stops a security from having more than one alert-settings row.
        /// </summary>
        [Indexed("StockId", 1)]
        public string StockId { get; set; }
        /// <summary>
        /// 启用标记
        /// </summary>
        public int PriceUpIsUse { get; set; }
        /// <summary>
        /// 涨价到xx元
        /// </summary>
        public decimal PriceUpTo { get; set; }
        /// <summary>
        /// Each IsUse field is a separate on/off switch for the threshold that follows it, kept as
        /// an int column.
        /// </summary>
        public int PriceDownIsUse { get; set; }
        /// <summary>
        /// 跌价到xx元
        /// </summary>
        public decimal PriceDownTo { get; set; }
        public int RiZhangIsUse { get; set; }
        /// <summary>
        /// 日涨xx%
        /// </summary>
        public decimal RiZhangTo { get; set; }
        public int RiDieIsUse { get; set; }
        /// <summary>
        /// 日跌xx%
        /// </summary>
        public decimal RiDieTo { get; set; }
        /// <summary>
        /// 提醒记录
        /// </summary>
        public int LastRemindType { get; set; }
        /// <summary>
        /// Seconds kept in a 32-bit int, so values beyond about 2.1 billion cannot be stored.
        /// </summary>
        public int LastRemindSecondsAt { get; set; }
    }
}
