using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Windows;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2;
using Jint;

namespace GalroZa
{
	/// <summary>
	/// Entry points for search, single and batch quotes, and the order book. The batch overload
	/// takes a list of the same QuoteId strings as the single-quote call.
	/// </summary>
	public class StockApiV2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static StockApi_SearchResult Search(string key)
		{
			return StockApi_FeiQi.Search_Old(key);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static StockApi_StockQuote StockApi_GetStockQuoteData(string quoteId)
		{
			return StockApi_FeiQi.StockApi_GetStockQuoteData(quoteId);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static StockApi_GetQuoteDataResult StockApi_GetStockQuoteData(List<string> quoteIdList)
		{
			return StockApi_FeiQi.StockApi_GetStockQuoteData(quoteIdList);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static StockApi_GetSingleStockDetailResult StockApi_GetSingleStockDetail(string quoteId)
		{
			return StockApi_FeiQi.StockApi_GetSingleStockDetail(quoteId);
		}
	}

	/// <summary>
	/// Five-level order book for one security. Prices here are scaled integers like the quote
	/// prices, but this type carries no DecimalCount, so the scale must come from the matching
	/// quote.
	/// </summary>
	public class StockApi_GetSingleStockDetailResult
	{
		public string Msg;
		/// <summary>
		/// Previous close, on the same integer scale as the level prices, so it can be compared
		/// with them directly.
		/// </summary>
		public int ZuoShouPrice;
		/// <summary>
		/// Sell level N is a price and a volume pair. Each Price_N must be read with the Amount_N
		/// of the same number.
		/// </summary>
		public int SellPrice_1;
		public int SellAmount_1;
		public int SellPrice_2;
		public int SellAmount_2;
		public int SellPrice_3;
		public int SellAmount_3;
		public int SellPrice_4;
		public int SellAmount_4;
		public int SellPrice_5;
		public int SellAmount_5;
		/// <summary>
		/// Buy levels mirror the sell levels field for field. Keep both sides in step when adding
		/// or removing a level.
		/// </summary>
		public int BuyPrice_1;
		public int BuyAmount_1;
		public int BuyPrice_2;
		public int BuyAmount_2;
		public int BuyPrice_3;
		public int BuyAmount_3;
		public int BuyPrice_4;
		public int BuyAmount_4;
		public int BuyPrice_5;
		public int BuyAmount_5;
	}

	/// <summary>
	/// Result of a multi-quote request. Msg sits beside the data and is separate from it.
	/// </summary>
	public class StockApi_GetQuoteDataResult
	{
		public string Msg;
		public int TotalCount;
		/// <summary>
		/// The list may hold fewer entries than the ids requested, so match entries by QuoteId
		/// rather than by position.
		/// </summary>
		public List<StockApi_StockQuote> StockApi_StockQuoteList;
	}

	/// <summary>
	///  返回属性命名规则，如果某个属性中包含下划线表示该属性值需要乘以10的幂以后才是真实实际值
	/// </summary>
	public class StockApi_StockQuote
	{
		/// <summary>
		/// 小数点位数
		/// </summary>
		public int DecimalCount;
		/// <summary>
		/// 股票名称
		/// </summary>
		public string StockTitle;
		/// <summary>
		/// 股票简写代码
		/// </summary>
		public string StockCode;
		/// <summary>
		/// 股票完整代码
		/// </summary>
		public string QuoteId;
		/// <summary>
		/// 行情类型
		/// </summary>
		public string MarketType;
		/// <summary>
		/// 最新价
		/// </summary>
		public int ZuiXinPrice;
		/// <summary>
		/// 现手
		/// </summary>
		public long XianShouAmount;
		/// <summary>
		/// 买入价
		/// </summary>
		public int MaiRuPrice;
		/// <summary>
		/// 买出价
		/// </summary>
		public int MaiChuPrice;
		/// <summary>
		/// 昨收价
		/// </summary>
		public int ZuoShouPrice;
		/// <summary>
		/// 今开价
		/// </summary>
		public int JinKaiPrice;
		/// <summary>
		/// 最高价
		/// </summary>
		public int ZuiGaoPrice;
		/// <summary>
		/// 最低价
		/// </summary>
		public int ZuiDiPrice;
		/// <summary>
		/// 涨跌价
		/// </summary>
		public int ZhangDiePrice;
		/// <summary>
		/// 涨跌幅
		/// </summary>
		public int ZhangDieRate;
		/// <summary>
		/// 成交量
		/// </summary>
		public long ChengJiaoAmount;
		/// <summary>
		/// 成交额
		/// </summary>
		public decimal ChengJiaoMoney;
		/// <summary>
		/// 量比
		/// </summary>
		public int LiangBiRate;
		/// <summary>
		/// 换手率
		/// </summary>
		public int HuanShouRate;
		/// <summary>
		/// 外盘
		/// </summary>
		public long WaiPanAmount;
		/// <summary>
		/// 内盘
		/// </summary>
		public long NeiPanAmount;
		/// <summary>
		/// 总市值
		/// </summary>
		public decimal ZongShiZhiMoney;
		/// <summary>
		/// 流通市值
		/// </summary>
		public decimal LiuTongShiZhiMoney;
		/// <summary>
		/// 1分钟涨跌幅
		/// </summary>
		public int t1ZhangDieRate;
		/// <summary>
		/// 1分钟主力净额
		/// </summary>
		public decimal t1ZhuliJE;
		/// <summary>
		/// 1分钟主力净占比
		/// </summary>
		public int t1ZhuliJERate;
		/// <summary>
		/// 3分钟涨跌幅
		/// </summary>
		public int t3ZhangDieRate;
		/// <summary>
		/// 3分钟主力净额
		/// </summary>
		public decimal t3ZhuliJE;
		/// <summary>
		/// 3分钟主力净占比
		/// </summary>
		public int t3ZhuliJERate;
		/// <summary>
		/// 5分钟涨跌幅
		/// </summary>
		public int t5ZhangDieRate;
		/// <summary>
		/// 5分钟主力净额
		/// </summary>
		public decimal t5ZhuliJE;
		/// <summary>
		/// 5分钟主力净占比
		/// </summary>
		public int t5ZhuliJERate;
		/// <summary>
		/// 10分钟涨跌幅
		/// </summary>
		public int t10ZhangDieRate;
		/// <summary>
		/// 10分钟主力净额
		/// </summary>
		public decimal t10ZhuliJE;
		/// <summary>
		/// 10分钟主力净占比
		/// </summary>
		public int t10ZhuliJERate;

		/// <summary>
		/// Real price is ZuiXinPrice divided by ten to the power DecimalCount. For example, 1234
		/// with DecimalCount 2 gives 12.34.
		/// </summary>
		public decimal ZuiXinPrice_ToDecimal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToDecimal(ZuiXinPrice);
			}
		}
		/// <summary>
		/// The _ToTitle members are display strings for the integer price of the same name and
		/// depend on DecimalCount in the same way.
		/// </summary>
		public string ZuiXinPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(ZuiXinPrice);
			}
		}
		public string MaiRuPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(MaiRuPrice);
			}
		}
		public string MaiChuPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(MaiChuPrice);
			}
		}
		/// <summary>
		/// The previous close as a decimal is the base for ZhangDiePrice and ZhangDieRate. Scale it
		/// with the same DecimalCount as the latest price.
		/// </summary>
		public decimal ZuoShouPrice_ToDecimal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToDecimal(ZuoShouPrice);
			}
		}
		public string ZuoShouPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(ZuoShouPrice);
			}
		}
		public string JinKaiPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(JinKaiPrice);
			}
		}
		public string ZuiGaoPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(ZuiGaoPrice);
			}
		}
		public string ZuiDiPrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(ZuiDiPrice);
			}
		}
		/// <summary>
		/// A scaled integer price as a decimal: value / 10^DecimalCount.
		/// </summary>
		public decimal ToDecimal(long value)
		{
			return value / (decimal)Math.Pow(10, DecimalCount);
		}

		/// <summary>
		/// A scaled integer price as text with DecimalCount decimals, e.g. 1234 with 2 gives "12.34".
		/// </summary>
		public string ToTitle(long value)
		{
			return ToDecimal(value).ToString("F" + DecimalCount, CultureInfo.InvariantCulture);
		}

		public string ZhangDiePrice_ToTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToTitle(ZhangDiePrice);
			}
		}
	}

	/// <summary>
	/// Result of a search for securities. Msg sits beside the data and is separate from it.
	/// </summary>
	public class StockApi_SearchResult
	{
		public string Msg;
		public int TotalCount;
		/// <summary>
		/// One entry per matching security. QuoteID is the value the quote and order-book requests
		/// take.
		/// </summary>
		public List<StockApi_SearchItem> StockApi_SearchItemList;
	}

	/// <summary>
	/// Search hit with get/set properties, unlike the field-only quote types.
	/// </summary>
	public class StockApi_SearchItem
	{
		private string stockTitle;
		private string stockCode;
		private string securityTypeName;
		private string pinYin;
		private string quoteID;
		private string innerCode;

		/// <summary>
		/// 证券名称
		/// </summary>
		public string StockTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stockTitle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				stockTitle = value;
			}
		}

		/// <summary>
		/// 证券代码
		/// </summary>
		public string StockCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stockCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				stockCode = value;
			}
		}

		/// <summary>
		/// 证券类型
		/// </summary>
		public string SecurityTypeName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return securityTypeName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				securityTypeName = value;
			}
		}

		/// <summary>
		/// 拼音缩写
		/// </summary>
		public string PinYin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pinYin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pinYin = value;
			}
		}

		/// <summary>
		/// QuoteID
		/// </summary>
		public string QuoteID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return quoteID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				quoteID = value;
			}
		}

		/// <summary>
		/// JYS-视乎交易程序需求
		/// </summary>
		public string InnerCode
		{
			// Kept separately from StockCode and QuoteID. Do not substitute either one for it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return innerCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				innerCode = value;
			}
		}

	}

}
