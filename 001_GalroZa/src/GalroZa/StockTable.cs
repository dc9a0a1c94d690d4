using SQLite;

namespace GalroZa
{
    /// <summary>
    /// 代码库
    /// </summary>
    public class StockTable
    {
        /// <summary>
        /// 代码
        /// </summary>
        [PrimaryKey] //主键
        public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string StockTitle { get; set; }
        /// <summary>
        /// 5位代码
        /// </summary>
        public string StockCode { get; set; }
        /// <summary>
        /// 名称拼音 + code
        /// </summary>
        public string PinYin { get; set; }
        /// <summary>
        /// 内部代码 不可修改
        /// </summary>
        public string QuoteID { get; set; }

        /// <summary>
        /// 官方内部代码（外部代码）
        /// </summary>
        public string InnerCode { get; set; }
        /// <summary>
        /// 简称（如果简称为空）
        /// </summary>
        public string AliasTitle { get; set; }
        /// <summary>
        /// Stored as a 64-bit integer column; no index or uniqueness is declared on it.
        /// </summary>
        public long ShowSeqNum { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public long TimeAt { get; set; }
        /// <summary>
        /// 持仓数量 
        /// </summary>
        public long ChiCangAmount { get; set; }
        /// <summary>
        /// 持仓价格
        /// </summary>
        public decimal ChengBenPrice { get; set; }
        /// <summary>
        /// 持仓买入日期
        /// </summary>
        public int ChiCangBuyDayAt { get; set; }
    }
}
