using System.Collections.ObjectModel;

namespace GalroZa
{
    /// <summary>
    /// 分组编辑窗口的数据：分组列表（序号大的在前）
    /// </summary>
    public class StockGroupEditWindowContextData
    {
        /// <summary>
        /// The collection is get-only so bindings keep one collection; fill it or clear it in
        /// place.
        /// </summary>
        public ObservableCollection<StockGroupEditItem> StockGroupEditItemList { get; } = new ObservableCollection<StockGroupEditItem>();
    }
}
