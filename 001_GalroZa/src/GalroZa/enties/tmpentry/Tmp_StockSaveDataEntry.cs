/*
 * Bundles the stock, group and stock-group relation table lists into one saved payload. The lists
 * start as null. By default the payload is stamped with EnumCommonStockData.StockDataBaseVersion
 * as its version.
 */
using System;
using System.Collections.Generic;

namespace GalroZa.enties.tmpentry
{
    public class Tmp_StockSaveDataEntry
    {
        public int Version { get; set; } = (int)enums.EnumCommonStockData.StockDataBaseVersion;
        public List<StockTable> StockTableList { get; set; }
        public List<StockGroupTable> StockGroupTableList { get; set; }
        public List<StockRelateGroupTable> StockRelateGroupTableList { get; set; }

    }
}
