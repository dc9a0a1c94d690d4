using SQLite;

namespace GalroZa
{
    /// <summary>
    /// 分组
    /// </summary>
    public class StockGroupTable
    {
        /// <summary>
        /// AutoIncrement makes SQLite assign the Id on insert and never reuse the Id of a deleted
        /// group, so old link rows cannot silently attach to a new group.
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed("StockGroupId", 1)]
        public int Id { get; set; }
        /// <summary>
        /// 每个服务器区域唯一
        /// </summary>
        public long SeqNum { get; set; }
        /// <summary>
        /// 分组名称
        /// </summary>
        [Unique]
        public string StockGroupTitle { get; set; }
        /// <summary>
        /// 是否为外部展示框分组，0 为否
        /// </summary>
        public int IsOutShowBoxGroup { get; set; }
    }
}
