/*
 * SQLite table of group members: each row pairs a StockGroupTable Id with a stock Id.
 */
using SQLite;

namespace GalroZa
{
    /// <summary>
    /// 分组下面的个股
    /// </summary>
    public class StockRelateGroupTable
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [Indexed("StockGroupId", 1)]
        public int StockGroupId { get; set; }
        [Indexed("StockId", 1)]
        public string StockId { get; set; }
    }
}
