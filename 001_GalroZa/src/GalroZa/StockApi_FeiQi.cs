/*
 * Fetches stock quotes and search hints from a quote service over HTTP and turns its '~'-separated
 * text into quote, order-book and search result objects. Every request uses one shared HttpClient,
 * goes to the host from GetStockApiHost, and blocks on .Result, so failures surface as exceptions
 * to the caller. GetQuoteLines fetches and splits the quote lines. ToStockQuote and the five-level
 * loop in StockApi_GetSingleStockDetail then read fixed field positions, with prices scaled to
 * integer hundredths. The single-code and old per-code methods both end up in the list method, so
 * they parse responses identically.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using dalvitix.serverapi;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Windows;
using System.Net.Http.Headers;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using HandyControl.Controls;
using NLog.Targets;
using System.Net.Http;
using System.Security.Principal;
using System.Windows.Interop;
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;
using System.Windows.Media.Animation;
// 菲奇数据
namespace GalroZa
{
    /// <summary>
    /// 股票行情查询：读取行情服务以 '~' 分隔的返回数据。请求失败时抛出异常
    /// </summary>
    public class StockApi_FeiQi
    {
        /// <summary>
        /// One client is shared by all static methods. The 10-second timeout covers every request,
        /// and a timeout faults the task so that .Result throws an AggregateException.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>
        /// 行情服务地址：环境变量 GALROZA_STOCK_API_HOST（如本机的 stubs/StubServer），否则为程序自身的服务器
        /// </summary>
        public static string GetStockApiHost()
        {
            string host = Environment.GetEnvironmentVariable("GALROZA_STOCK_API_HOST");
            // An empty variable counts as unset, so the application's own server host is used.
            host = string.IsNullOrEmpty(host) ? ApiManager.GetApiHost() : host;
            // Guarantees a trailing slash so callers can append "stock/quote?..." directly; for
            // example "host:5000" becomes "host:5000/".
            return host.EndsWith("/") ? host : host + "/";
        }

        /// <summary>
        /// 请求 "stock/quote?q=sh600519,sz000001"，把每行 v_sh600519="1~贵州茅台~600519~1454.35~...~";
        /// 按 '~' 拆成字段，以 "v_" 后的代码为键
        /// </summary>
        private static List<KeyValuePair<string, string[]>> GetQuoteLines(List<string> quoteIdList)
        {
            // Codes are joined with commas and the whole value is escaped, so each comma is sent
            // as %2C. An empty list sends "q=". HTTP errors and timeouts throw here rather than
            // returning an empty list.
            string text = HttpClient.GetStringAsync(GetStockApiHost() + "stock/quote?q=" + Uri.EscapeDataString(string.Join(",", quoteIdList))).Result;
            var lines = new List<KeyValuePair<string, string[]>>();
            // Splits only on '\n'. A trailing '\r' is left on each line and is removed later by
            // Trim.
            foreach (string line in text.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                // Lines without the "v_" prefix or without '=' are ignored instead of failing the
                // whole response.
                if (!line.StartsWith("v_") || eq < 0)
                {
                    continue;
                }
                // The order matters. Trim first drops '\r' and spaces, then TrimEnd removes the
                // ';', then Trim removes the quotes. For example, "\"1~A~600519~...~\";\r" becomes
                // "1~A~600519~...~" before the split.
                string[] fields = line.Substring(eq + 1).Trim().TrimEnd(';').Trim('"').Split('~');
                // Lines with fewer than 50 fields are dropped silently. This guarantees that every
                // index ToStockQuote reads (up to 49) exists, and that a short line simply yields
                // no quote.
                if (fields.Length >= 50)
                {
                    // The key is the text between "v_" and '='. For "v_sh600519=", eq is 10, and
                    // Substring(2, 8) gives "sh600519".
                    lines.Add(new KeyValuePair<string, string[]>(line.Substring(2, eq - 2), fields));
                }
            }
            return lines;
        }

        /// <summary>
        /// Number of decimal digits the integer prices are scaled by; it is copied into each quote
        /// so consumers can divide back.
        /// </summary>
        private const int DecimalCount = 2;

        private static int ToPrice(string field)
        {
            // Scales to hundredths. For example, "1454.35" becomes 145435, "-0.36" becomes -36,
            // and "--" becomes 0. Math.Round uses banker's rounding, so 100.5 becomes 100. Values
            // above 21474836.47 overflow the int cast and throw OverflowException.
            return (int)Math.Round(ToDecimal(field) * 100);
        }

        private static decimal ToDecimal(string field)
        {
            // The invariant culture makes '.' the decimal point on any machine locale. Unparseable
            // fields become 0, so missing data and a real zero look the same.
            return decimal.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value) ? value : 0;
        }

        private static long ToLong(string field)
        {
            // The cast truncates toward zero, so "217163.9" gives 217163.
            return (long)ToDecimal(field);
        }

        /// <summary>
        /// 字段位置（见下表）：1 名称，2 代码，3 当前价，4 昨收，5 今开，6 成交量（手），7 外盘，8 内盘，
        /// 9..18 买一至买五的价格与量，19..28 卖一至卖五，30 时间，31 涨跌，32 涨跌%，33 最高，34 最低，
        /// 37 成交额（万），38 换手%，44 流通市值、45 总市值（亿），49 量比。价格与比率乘以 10^DecimalCount
        /// </summary>
        private static StockApi_StockQuote ToStockQuote(string quoteId, string[] f)
        {
            // MarketType is the first two characters of the code, so "sz000001" gives "sz".
            // Turnover is given in units of 10,000, so 23.5 becomes 235000. Market values are in
            // units of 100,000,000. Percentages go through ToPrice, so 0.41 becomes 41.
            return new StockApi_StockQuote
            {
                DecimalCount = DecimalCount,
                StockTitle = f[1],
                StockCode = f[2],
                QuoteId = quoteId,
                MarketType = quoteId.Length > 2 ? quoteId.Substring(0, 2) : "",
                ZuiXinPrice = ToPrice(f[3]),
                ZuoShouPrice = ToPrice(f[4]),
                JinKaiPrice = ToPrice(f[5]),
                ChengJiaoAmount = ToLong(f[6]),
                WaiPanAmount = ToLong(f[7]),
                NeiPanAmount = ToLong(f[8]),
                MaiRuPrice = ToPrice(f[9]),
                MaiChuPrice = ToPrice(f[19]),
                XianShouAmount = ToLong(f[29]),
                ZhangDiePrice = ToPrice(f[31]),
                ZhangDieRate = ToPrice(f[32]),
                ZuiGaoPrice = ToPrice(f[33]),
                ZuiDiPrice = ToPrice(f[34]),
                ChengJiaoMoney = ToDecimal(f[37]) * 10000,
                HuanShouRate = ToPrice(f[38]),
                LiuTongShiZhiMoney = ToDecimal(f[44]) * 100000000,
                ZongShiZhiMoney = ToDecimal(f[45]) * 100000000,
                LiangBiRate = ToPrice(f[49]),
            };
        }

        //1）查看单个股票五档  默认返回共54个数据，以~分割 单个查询 
         //一级标题  二级标题  解释                                                   位置	                              单位   取值样例
        //v_sh600519=  请求的股票代码  （esc.log中有注明如深证股票请求应是 v_sz000000,上交股票应是 v_sh000000  ）
        //1                       | 600519              | 贵州茅台      > 股票名称                             1
        //~1454.35               | 1460.00             | 当前价格      > 详情中的价格                     3
        //~1459.63               | 1461.24            | 上一收盘价   > xq中的 昨收2014284.36;成交量/手—文字4	
        //~1455.00               | 1461.64             | 今日开盘价   >xq中的 今开2014284.36;成交量/手—文字5	
        //	217163                | 112748            | 成交量（手）>详情中的“成交量”或xq中的“成交量/股：201122520	6	
        //~306                       | 307                    | 外盘              >行情中的 外盘或资金流向中的 主力买入24282                  7	8	
        //~1453.90               | 1453.86            | -买一             >xq中买一：201300 或 市价委托单876325 详情中 买一、交易 > 买一价格1454.26"888810884
        //~1845                     | 33957                 | 买一量（手） >       同上                                                          9
        //~1453.76               | 1453.58             | 卖一                  >  同上                                                        10
        //~2                          | 724768               | 卖一量                 >  同上
        //~4828                     | 1421                   | 买二                  >  同上
        //~1453.51               | 1451.13              | 卖二                   >  同上
        //~170                       | 30                       | 卖二量                 >  同上
        //~3                          | 5                      | 买三                    >  同上
        //~1453.49               | 1450.50                | 卖三                   >  同上
        //~41                        | 117                    | 买三量                 >  同上
        //~21                        | 1                       | 买四                   >  同上
        //~1453.36               | 1450.47             | 买四量                >  同上
        //~605                       | 1956                | 买五                   >  同上
        //~1453.33               | 1450.15              | 买五量               >  同上
        //~10                        | 148                    | 最近逐笔成交        >  同上
        //	20250422150454       | 20250422150411      | 时间                   详情中的时间 或xq中的更新时间（YYYYMMDDhhmmss）30
        //~-5.28                    | -9.16                  | 涨跌                  详情中的涨跌 31
        //~-0.36                   | -0.63                  | 涨跌%               详情中的涨跌% 32
        //~1462.86               | 1464.24                | 最高                 详情中的最高或xq中的 高2020325.90 33
        //~1444.02               | 1447.01               | 最低                 详情中的最低或xq中的 低2014285.00 34
        //~1454.35               | 1460.00               | 价格/成交量（手）/成交额  详情中的价格 /成交量手/成交额 ;行情中trade字段价格/成交量/成交额 35
        //     31571           | 8622320              | 成交量（手）
        //~2300715528  | 1259160000 | 成交额（万）行情中的（成交额）： 13098382194  详情中的成交额单位是万 育换率是10000（万元）,行情同 ：
        //~0.41                       | 0.50                   | 换手%                                                36
        //~21.20                    | 21.18                 | 市盈率                                               37
        //~--                          | 12.28                 | M成交量              xq中的 000088M（万手）   38
        //~--                          | 658.10              | 流通市值                 xq中的 流通市值             39
        //~--                          | 23.66               | 振幅                 xq中的 振幅2029284319"  40
        //~--                          | 658.10                 | 流通市值         xq中的 流通市值           41
        //~--                           | 658.10                | 总市值             xq中的 总市值                    42
        //~--                           | 2.65                   | 市净率            xq中的 美元市净率       43
        //~--                           | 1531.68               | 涨停价           xq中的 涨停2029285.15"      44
        //~--                           | 1386.52               | 跌停价           xq中的 跌停2029284.57"  45 
        //~2                            | 1.62                    | -量比               xq中的 量比         2030510"   46
        //~0.71                        | 1.39	                   | 量比                xq中的 量比         2030510"      47"0"0"-
        //~1.63                         | 37.71               | 动态P/E值        xq中动态P2030327.65" 48
        //~--                          | --                    | 差异          xq中差异 前收差值2029284.71"  49
        //~on                        | -1                  | 时间                  萃取时间在res总体后面（YYYYMMDDhhmmss）50
        //~PWJE1LGG18N0K0QQ          | PWJE1LGG18N0K0QQ~3---41  | 公司+ID ，取值用 ~分割来取具体值
        //~1308820.55558             | 5298766.377285212           | 流通股（行情中的total）                              51
        //~1308820.55558              | 5298766.377285212          | 流通股（行情中的total）                              52
        //~0                     | 0~0                 | 代表单个还是多个股票 0单个1多个2条形代号
        //~2025-04-22 15:04:54     | 18.699%          | 请求返回的时间 涨跌幅
        //     身份校正 list item处理会+1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StockApi_StockQuote StockApi_GetStockQuoteData(string quoteId)
        {
            // 单个代码，与列表请求读取同样的返回数据
            return StockApi_GetStockQuoteData(new List<string> { quoteId }).StockApi_StockQuoteList.Find(q => q.QuoteId == quoteId);
        }

        //2）一起查看多个股票五档 合并请求 点击查看 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StockApi_GetQuoteDataResult StockApi_GetStockQuoteData_Old(List<string> quoteIdList)
        {
            // 旧版：每个代码请求一次
            var result = new StockApi_GetQuoteDataResult { Msg = "", StockApi_StockQuoteList = new List<StockApi_StockQuote>() };
            // Sends one HTTP request per code, so n codes cost n round trips.
            foreach (string quoteId in quoteIdList)
            {
                StockApi_StockQuote quote = StockApi_GetStockQuoteData(quoteId);
                // Null means the response had no usable line for that code, and it is skipped.
                if (quote != null)
                {
                    result.StockApi_StockQuoteList.Add(quote);
                }
            }
            // Counts the quotes actually returned, which can be fewer than the codes requested.
            result.TotalCount = result.StockApi_StockQuoteList.Count;
            return result;
        }


        //3）一起查看多个股票五档 同步合并请求 点击查看
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StockApi_GetQuoteDataResult StockApi_GetStockQuoteData(List<string> quoteIdList)
        {
            // 所有代码一次请求；未知代码没有返回行，列表可能比请求的代码少，调用方按 QuoteId 匹配
            var result = new StockApi_GetQuoteDataResult { Msg = "", StockApi_StockQuoteList = new List<StockApi_StockQuote>() };
            // The result order follows the order of lines in the response, not the request list.
            // Nothing is deduplicated.
            foreach (var line in GetQuoteLines(quoteIdList))
            {
                result.StockApi_StockQuoteList.Add(ToStockQuote(line.Key, line.Value));
            }
            result.TotalCount = result.StockApi_StockQuoteList.Count;
            return result;
        }


        //4）查看逐笔数据，要求单个查值取值 点击查看
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StockApi_GetSingleStockDetailResult StockApi_GetSingleStockDetail(string quoteId)
        {
            // 行情行中的买卖五档
            foreach (var line in GetQuoteLines(new List<string> { quoteId }))
            {
                string[] f = line.Value;
                // Only the first usable line is used. The method returns inside the loop.
                var detail = new StockApi_GetSingleStockDetailResult { Msg = "", ZuoShouPrice = ToPrice(f[4]) };
                // Field positions per level: level 1 reads buy price f[9], buy amount f[10], sell
                // price f[19], sell amount f[20]. Level 5 reads f[17], f[18], f[27], f[28].
                for (int level = 1; level <= 5; level++)
                {
                    // GetField with a name alone finds only public fields. The result type must
                    // therefore expose public fields named exactly BuyPrice_1 to SellAmount_5, or
                    // SetValue is called on null.
                    typeof(StockApi_GetSingleStockDetailResult).GetField("BuyPrice_" + level).SetValue(detail, ToPrice(f[7 + level * 2]));
                    // Amounts are truncated to long and then narrowed to int.
                    typeof(StockApi_GetSingleStockDetailResult).GetField("BuyAmount_" + level).SetValue(detail, (int)ToLong(f[8 + level * 2]));
                    typeof(StockApi_GetSingleStockDetailResult).GetField("SellPrice_" + level).SetValue(detail, ToPrice(f[17 + level * 2]));
                    typeof(StockApi_GetSingleStockDetailResult).GetField("SellAmount_" + level).SetValue(detail, (int)ToLong(f[18 + level * 2]));
                }
                return detail;
            }
            // Reached when the response held no v_ line with at least 50 fields.
            return null;
        }
        //5）股票代码搜索（用于建立显示栏） 点击查看
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StockApi_SearchResult Search_Old(string key)
        {
            // 返回：v_hint="sh~600519~贵州茅台~gzmt~GP-A^..."，每个 '^' 分隔一项
            string text = HttpClient.GetStringAsync(GetStockApiHost() + "stock/search?key=" + Uri.EscapeDataString(key ?? "")).Result;
            var result = new StockApi_SearchResult { Msg = "", StockApi_SearchItemList = new List<StockApi_SearchItem>() };
            // Takes everything after the first double quote, then strips trailing ';', newline and
            // quote characters. With no quote present, IndexOf gives -1, so the whole text is
            // used. For example, v_hint="sh~600519~X~abc~GP-A"; becomes "sh~600519~X~abc~GP-A".
            string hint = text.Substring(text.IndexOf('"') + 1).TrimEnd(';', '\n', '\r', '"');
            // RemoveEmptyEntries keeps a trailing '^', or an empty hint, from producing blank
            // items.
            foreach (string item in hint.Split('^', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = item.Split('~');
                // Items with fewer than five fields cannot fill the search item and are skipped.
                if (f.Length < 5)
                {
                    continue;
                }
                // QuoteID and InnerCode both join market and code. For example, "sh" and "600519"
                // give "sh600519", the same form the quote methods accept.
                result.StockApi_SearchItemList.Add(new StockApi_SearchItem
                {
                    QuoteID = f[0] + f[1],
                    StockCode = f[1],
                    StockTitle = f[2],
                    PinYin = f[3],
                    SecurityTypeName = f[4],
                    InnerCode = f[0] + f[1],
                });
            }
            // The count of parsed items, excluding skipped ones.
            result.TotalCount = result.StockApi_SearchItemList.Count;
            return result;
        }
    }
}
