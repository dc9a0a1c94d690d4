namespace GalroZa
{
    public enum SortOrderType
    {
        NONE,
        ASC,
        DESC,
    }

    /// <summary>
    /// 股票列表的排序状态
    /// </summary>
    public class TJStockIndex
    {
        /// <summary>
        /// Shared sort state. The default is NONE, the first enum value.
        /// </summary>
        public static TJStockIndex Instance = new TJStockIndex();

        public SortOrderType SortOrderType { get; set; }
    }
}
