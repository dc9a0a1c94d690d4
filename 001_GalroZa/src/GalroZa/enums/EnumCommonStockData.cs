namespace GalroZa.enums
{
    public enum EnumCommonStockData
    {
        /// <summary>
        /// 股票数据（导出文件）的版本
        /// </summary>
        StockDataBaseVersion = 1,
    }
}
