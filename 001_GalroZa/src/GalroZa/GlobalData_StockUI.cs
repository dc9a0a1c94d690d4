/*
 * Keeps one shared, bindable description of the 24 columns of a stock list: each column's fixed
 * main title, optional alias text, width, minimum width, visibility, alignment and whether it
 * takes the rise and fall colours. The static constructor builds the single Instance, the two name
 * and number lookup tables and the default column positions, and everything else relies on that
 * having run. Views bind to the per-column properties; setters store into public backing fields
 * and raise PropertyChanged through DoNotifyPropertyChanged. Title getters ask GetSortArrow
 * whether SortTagName, together with TJStockIndex.Instance.SortOrderType, earns them an arrow.
 * Column order lives as "name_n" strings in FieldDic_KeyFieldNum, which SwitchFieldPosition swaps
 * and ResetFieldPosition restores. The properties carry JsonIgnore while the backing fields are
 * public, so Json.NET output holds the fields.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Windows.Threading;
using GalroZa.Supports.Basic;

namespace GalroZa
{
	/// <summary>
	/// The instance constructor is private and the static constructor creates the only object, so
	/// callers reach the column settings through Instance. Implementing INotifyPropertyChanged lets
	/// WPF bindings on the per-column properties refresh whenever DoNotifyPropertyChanged raises a
	/// property name.
	/// </summary>
	public class GlobalData_StockUI : INotifyPropertyChanged
	{
		/// <summary>
		/// Raised only through DoNotifyPropertyChanged. It stays null until a binding or handler
		/// subscribes, which is why the raise uses ?.Invoke.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Assigned at the very start of the static constructor, before either lookup dictionary
		/// exists, so the object must not touch FieldNumNameAll or the conversion helpers while it
		/// is being constructed.
		/// </summary>
		public static GlobalData_StockUI Instance;
		/// <summary>
		/// Holds the column order. Each column name maps to "name_n", with n its current position,
		/// and each "name_Raw" key keeps the starting value. After static initialization it holds
		/// 48 entries, two per column, and only SwitchFieldPosition and ResetFieldPosition change
		/// it afterwards.
		/// </summary>
		public Dictionary<string, string> FieldDic_KeyFieldNum = new Dictionary<string, string>();
		public Dictionary<string, string> FieldDic_KeyFieldName = new Dictionary<string, string>();
		/// <summary>
		/// Maps each of the 24 column names to its field number string, for example "ZuiXinPrice"
		/// to "FieldNum_ZuiXinPrice". FieldNumNameAll indexes it directly, so a column missing here
		/// makes that property throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<string, string> FieldNameToNumdic;
		/// <summary>
		/// Exact inverse of FieldNameToNumdic. The two tables are written out separately, so a
		/// column added to one needs the mirrored entry in the other, or the number-to-name lookups
		/// fall back to their defaults.
		/// </summary>
		private static Dictionary<string, string> FieldNumToNamedic;

		/// <summary>
		/// This initializer runs before the static constructor body and sets the flag to false. The
		/// last step of that body sets it to true.
		/// </summary>
		public static bool IsUseNewReflection = false;
		/// <summary>
		/// Holds a field number such as "FieldNum_ZhangDieRate", not a column name. Null means no
		/// column is sorted, and GetSortArrow then returns an empty string for every title.
		/// </summary>
		public string SortTagName = null;

		#region FieldNumNameAll
		/// <summary>
		/// Builds a new list of 24 FieldNumName objects on each read, in the same order as
		/// FieldNameToNumdic. Each entry pairs a field number with the current alias field and the
		/// constant main title, so an alias changed since the last read appears in the next list.
		/// JsonIgnore keeps this computed list out of serialized output.
		/// </summary>
		[JsonIgnore]
		public List<FieldNumName> FieldNumNameAll => new List<FieldNumName>()
		{
			new FieldNumName() { FieldNum = FieldNameToNumdic["StockTitle"], FieldName = "StockTitle", AliasTitle = _StockTitle_AliasTitle, MainTitle = _StockTitle_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["StockCode"], FieldName = "StockCode", AliasTitle = _StockCode_AliasTitle, MainTitle = _StockCode_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZuiXinPrice"], FieldName = "ZuiXinPrice", AliasTitle = _ZuiXinPrice_AliasTitle, MainTitle = _ZuiXinPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZhangDiePrice"], FieldName = "ZhangDiePrice", AliasTitle = _ZhangDiePrice_AliasTitle, MainTitle = _ZhangDiePrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZhangDieRate"], FieldName = "ZhangDieRate", AliasTitle = _ZhangDieRate_AliasTitle, MainTitle = _ZhangDieRate_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZuoShouPrice"], FieldName = "ZuoShouPrice", AliasTitle = _ZuoShouPrice_AliasTitle, MainTitle = _ZuoShouPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["JinKaiPrice"], FieldName = "JinKaiPrice", AliasTitle = _JinKaiPrice_AliasTitle, MainTitle = _JinKaiPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZuiGaoPrice"], FieldName = "ZuiGaoPrice", AliasTitle = _ZuiGaoPrice_AliasTitle, MainTitle = _ZuiGaoPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZuiDiPrice"], FieldName = "ZuiDiPrice", AliasTitle = _ZuiDiPrice_AliasTitle, MainTitle = _ZuiDiPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["XianShouAmount"], FieldName = "XianShouAmount", AliasTitle = _XianShouAmount_AliasTitle, MainTitle = _XianShouAmount_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["MaiRuPrice"], FieldName = "MaiRuPrice", AliasTitle = _MaiRuPrice_AliasTitle, MainTitle = _MaiRuPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["MaiChuPrice"], FieldName = "MaiChuPrice", AliasTitle = _MaiChuPrice_AliasTitle, MainTitle = _MaiChuPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ChengJiaoAmount"], FieldName = "ChengJiaoAmount", AliasTitle = _ChengJiaoAmount_AliasTitle, MainTitle = _ChengJiaoAmount_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ChengJiaoMoney"], FieldName = "ChengJiaoMoney", AliasTitle = _ChengJiaoMoney_AliasTitle, MainTitle = _ChengJiaoMoney_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["LiangBiRate"], FieldName = "LiangBiRate", AliasTitle = _LiangBiRate_AliasTitle, MainTitle = _LiangBiRate_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["HuanShouRate"], FieldName = "HuanShouRate", AliasTitle = _HuanShouRate_AliasTitle, MainTitle = _HuanShouRate_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["WaiPanAmount"], FieldName = "WaiPanAmount", AliasTitle = _WaiPanAmount_AliasTitle, MainTitle = _WaiPanAmount_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["NeiPanAmount"], FieldName = "NeiPanAmount", AliasTitle = _NeiPanAmount_AliasTitle, MainTitle = _NeiPanAmount_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ZongShiZhiMoney"], FieldName = "ZongShiZhiMoney", AliasTitle = _ZongShiZhiMoney_AliasTitle, MainTitle = _ZongShiZhiMoney_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["LiuTongShiZhiMoney"], FieldName = "LiuTongShiZhiMoney", AliasTitle = _LiuTongShiZhiMoney_AliasTitle, MainTitle = _LiuTongShiZhiMoney_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ChiCangAmount"], FieldName = "ChiCangAmount", AliasTitle = _ChiCangAmount_AliasTitle, MainTitle = _ChiCangAmount_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["ChengBenPrice"], FieldName = "ChengBenPrice", AliasTitle = _ChengBenPrice_AliasTitle, MainTitle = _ChengBenPrice_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["JinRiYingKuiMoney"], FieldName = "JinRiYingKuiMoney", AliasTitle = _JinRiYingKuiMoney_AliasTitle, MainTitle = _JinRiYingKuiMoney_MainTitle },
			new FieldNumName() { FieldNum = FieldNameToNumdic["LeiJiYingKuiMoney"], FieldName = "LeiJiYingKuiMoney", AliasTitle = _LeiJiYingKuiMoney_AliasTitle, MainTitle = _LeiJiYingKuiMoney_MainTitle }
		};
		#endregion


		/// <summary>
		/// Runs once, before the type is first used. It creates Instance, fills the two lookup
		/// dictionaries, then seeds the column positions. Seeding needs both Instance and
		/// FieldNameToNumdic to exist, so these steps must stay in this order.
		/// </summary>
		static GlobalData_StockUI()
		{
			// The private constructor is empty, so the new object's starting values, including its
			// two empty position dictionaries, come only from field initializers.
			Instance = new GlobalData_StockUI();
			#region FieldNameToNumdic
			// Keys are the column-name prefixes used by the properties below. The order of the
			// keys here also decides the default positions that the loop at the end assigns.
			FieldNameToNumdic = new Dictionary<string, string>()
			{
				{ "StockTitle",	"FieldNum_StockTitle" },
				{ "StockCode",	"FieldNum_StockCode" },
				{ "ZuiXinPrice",	"FieldNum_ZuiXinPrice" },
				{ "ZhangDiePrice",	"FieldNum_ZhangDiePrice" },
				{ "ZhangDieRate",	"FieldNum_ZhangDieRate" },
				{ "ZuoShouPrice",	"FieldNum_ZuoShouPrice" },
				{ "JinKaiPrice",	"FieldNum_JinKaiPrice" },
				{ "ZuiGaoPrice",	"FieldNum_ZuiGaoPrice" },
				{ "ZuiDiPrice",	"FieldNum_ZuiDiPrice" },
				{ "XianShouAmount",	"FieldNum_XianShouAmount" },
				{ "MaiRuPrice",	"FieldNum_MaiRuPrice" },
				{ "MaiChuPrice",	"FieldNum_MaiChuPrice" },
				{ "ChengJiaoAmount",	"FieldNum_ChengJiaoAmount" },
				{ "ChengJiaoMoney",	"FieldNum_ChengJiaoMoney" },
				{ "LiangBiRate",	"FieldNum_LiangBiRate" },
				{ "HuanShouRate",	"FieldNum_HuanShouRate" },
				{ "WaiPanAmount",	"FieldNum_WaiPanAmount" },
				{ "NeiPanAmount",	"FieldNum_NeiPanAmount" },
				{ "ZongShiZhiMoney",	"FieldNum_ZongShiZhiMoney" },
				{ "LiuTongShiZhiMoney",	"FieldNum_LiuTongShiZhiMoney" },
				{ "ChiCangAmount",	"FieldNum_ChiCangAmount" },
				{ "ChengBenPrice",	"FieldNum_ChengBenPrice" },
				{ "JinRiYingKuiMoney",	"FieldNum_JinRiYingKuiMoney" },
				{ "LeiJiYingKuiMoney",	"FieldNum_LeiJiYingKuiMoney" },
			};
			#endregion
			#region FieldNumToNamedic
			// Mirrors the dictionary above so that PropertyConvert_FieldNum2FieldName and
			// GetFieldNameByFieldNum can go back from "FieldNum_X" to "X".
			FieldNumToNamedic = new Dictionary<string, string>()
			{
				{ "FieldNum_StockTitle", "StockTitle" },
				{ "FieldNum_StockCode", "StockCode" },
				{ "FieldNum_ZuiXinPrice", "ZuiXinPrice" },
				{ "FieldNum_ZhangDiePrice", "ZhangDiePrice" },
				{ "FieldNum_ZhangDieRate", "ZhangDieRate" },
				{ "FieldNum_ZuoShouPrice", "ZuoShouPrice" },
				{ "FieldNum_JinKaiPrice", "JinKaiPrice" },
				{ "FieldNum_ZuiGaoPrice", "ZuiGaoPrice" },
				{ "FieldNum_ZuiDiPrice", "ZuiDiPrice" },
				{ "FieldNum_XianShouAmount", "XianShouAmount" },
				{ "FieldNum_MaiRuPrice", "MaiRuPrice" },
				{ "FieldNum_MaiChuPrice", "MaiChuPrice" },
				{ "FieldNum_ChengJiaoAmount", "ChengJiaoAmount" },
				{ "FieldNum_ChengJiaoMoney", "ChengJiaoMoney" },
				{ "FieldNum_LiangBiRate", "LiangBiRate" },
				{ "FieldNum_HuanShouRate", "HuanShouRate" },
				{ "FieldNum_WaiPanAmount", "WaiPanAmount" },
				{ "FieldNum_NeiPanAmount", "NeiPanAmount" },
				{ "FieldNum_ZongShiZhiMoney", "ZongShiZhiMoney" },
				{ "FieldNum_LiuTongShiZhiMoney", "LiuTongShiZhiMoney" },
				{ "FieldNum_ChiCangAmount", "ChiCangAmount" },
				{ "FieldNum_ChengBenPrice", "ChengBenPrice" },
				{ "FieldNum_JinRiYingKuiMoney", "JinRiYingKuiMoney" },
				{ "FieldNum_LeiJiYingKuiMoney", "LeiJiYingKuiMoney" },
			};
			#endregion
			// Column positions: "<name>" holds "<name>_<n>", n from 1 in FieldNameToNumdic's order,
			// and "<name>_Raw" keeps that default for ResetFieldPosition.
			int position = 0;
			// Traced: the third key, "ZuiXinPrice", gets position 3, so both "ZuiXinPrice" and
			// "ZuiXinPrice_Raw" become "ZuiXinPrice_3"; "LeiJiYingKuiMoney" ends at 24. Writing
			// both keys is what lets ResetFieldPosition recover a default after swaps. The indexer
			// overwrites an existing key instead of throwing as Add would.
			foreach (string fieldName in FieldNameToNumdic.Keys)
			{
				position++;
				Instance.FieldDic_KeyFieldNum[fieldName] = fieldName + "_" + position;
				Instance.FieldDic_KeyFieldNum[fieldName + "_Raw"] = fieldName + "_" + position;
			}
			IsUseNewReflection = true;
		}
		/// <summary>
		/// Unlike the PropertyConvert helpers, this has no fallback. An unknown name such as "Foo"
		/// throws KeyNotFoundException, and a null name throws ArgumentNullException from the
		/// dictionary.
		/// </summary>
		public string GetFieldNumByName(string fieldName)
		{
			return FieldNameToNumdic[fieldName];
		}
		/// <summary>
		/// Returns an empty string instead of throwing when the number is unknown, so
		/// "FieldNum_Foo" gives "". A null argument still throws from ContainsKey.
		/// </summary>
		private string GetFieldNameByFieldNum(string fieldNum)
		{
			return (FieldNumToNamedic.ContainsKey(fieldNum) == true) ? FieldNumToNamedic[fieldNum] : "";
		}

		/// <summary>
		/// Passes any string that is not a column name through unchanged. "ZhangDieRate" becomes
		/// "FieldNum_ZhangDieRate", while "ZhangDieRate_Width" or "ZhangDieRate_5" come back as
		/// given, and SwitchFieldPosition relies on that pass-through.
		/// </summary>
		public string PropertyConvert_FieldName2FieldNum(string propertyName)
		{
			//如果不存在才需要原样返回
			return (FieldNameToNumdic.ContainsKey(propertyName) == true) ? FieldNameToNumdic[propertyName] : propertyName;
		}

		/// <summary>
		/// Reverse of the method above with the same pass-through rule. "FieldNum_HuanShouRate"
		/// becomes "HuanShouRate", and any other string, including a plain column name, is returned
		/// as it came.
		/// </summary>
		public string PropertyConvert_FieldNum2FieldName(string propertyName)
		{
			//如果不存在才需要原样返回
			return (FieldNumToNamedic.ContainsKey(propertyName) == true) ? FieldNumToNamedic[propertyName] : propertyName;
		}
		/// <summary>
		/// 交换两属性的位置
		/// </summary>
		/// <param name="srcFieldName"></param>
		/// <param name="dstFieldName"></param>
		public void SwitchFieldPosition(string srcFieldName, string dstFieldName)
		{
			//当前值, 如果当前值是1(最左位), 就让它成为2; 反之亦然
			int currentValue_Src = int.Parse(FieldDic_KeyFieldNum[srcFieldName].Substring(FieldDic_KeyFieldNum[srcFieldName].IndexOf('_') + 1));
			// Both positions are read from the text after the first underscore, which works
			// because no column name contains one: "StockTitle_1" gives 1 and "StockCode_2" gives
			// 2. A name absent from FieldDic_KeyFieldNum throws KeyNotFoundException. A value with
			// no digits after its first underscore makes int.Parse throw FormatException.
			int currentValue_Dst = int.Parse(FieldDic_KeyFieldNum[dstFieldName].Substring(FieldDic_KeyFieldNum[dstFieldName].IndexOf('_') + 1));

			// Each column keeps its own name as key and takes the other column's position number.
			// Swapping StockTitle (1) and StockCode (2) builds "StockTitle_2" and "StockCode_1".
			// These strings are not keys of FieldNameToNumdic, so the conversion returns them
			// unchanged.
			string keyfinal_Src = srcFieldName;
			string valfinal_Src = PropertyConvert_FieldName2FieldNum(srcFieldName + "_" + currentValue_Dst.ToString()); //反过来的nameof, 用同一个字段名对不同的keyName_value进行赋值查找
			string keyfinal_Dst = dstFieldName;
			string valfinal_Dst = PropertyConvert_FieldName2FieldNum(dstFieldName + "_" + currentValue_Src.ToString()); //反过来的nameof, 用同一个字段名对不同的keyName_value进行赋值查找
			// Only the two plain-name keys are rewritten, so the "_Raw" entries still hold
			// "StockTitle_1" and "StockCode_2" for ResetFieldPosition. A later swap of StockTitle,
			// now at 2, with ZuiXinPrice at 3 yields "StockTitle_3" and "ZuiXinPrice_2". Passing
			// the same name twice leaves its value as it was.
			FieldDic_KeyFieldNum[keyfinal_Src] = valfinal_Src;
			FieldDic_KeyFieldNum[keyfinal_Dst] = valfinal_Dst;
		}
		/// <summary>
		/// 重置属性的位置为缺省值
		/// </summary>
		public void ResetFieldPosition()
		{
			// Walks a copied list of the entries because the loop writes into the same dictionary.
			// Each plain key takes the value of its "_Raw" partner, so "StockTitle" returns to
			// "StockTitle_1" after any number of swaps. A plain key without a "_Raw" partner would
			// throw KeyNotFoundException.
			foreach (var item in FieldDic_KeyFieldNum.ToList())
			{
				// The "_Raw" entries hold the defaults themselves and are left as they are.
				if (item.Key.EndsWith("_Raw"))
				{
					continue;
				}
				//强行根据原始值还原
				FieldDic_KeyFieldNum[item.Key] = FieldDic_KeyFieldNum[item.Key + "_Raw"];
			}
		}

		/// <summary>
		/// Private, so the Instance made by the static constructor is the only object this class
		/// creates. It sets nothing itself.
		/// </summary>
		private GlobalData_StockUI()
		{

		}

		/// <summary>
		/// Stores the sort key that every title getter reads through GetSortArrow, then marks the
		/// matching entry of a FieldNumNameAll list. Storing the key raises no PropertyChanged, so
		/// bound titles pick up the new arrow only when they are re-read, for example after
		/// DoNotifyAllPropertyChanged.
		/// </summary>
		public void UpdateSortTagName(string sortTagName)
		{
			SortTagName = sortTagName;

			// With sortTagName "FieldNum_ZuiGaoPrice", the eighth entry gets IsUseSortSign true
			// and the other 23 get false. With null or an unknown string, all 24 get false.
			foreach (var fieldNumName in FieldNumNameAll)
			{
				// sortTagName is a field number such as "FieldNum_StockTitle".
				if (fieldNumName.FieldNum == sortTagName)
				{
					fieldNumName.IsUseSortSign = true;
				}
				else
				{
					fieldNumName.IsUseSortSign = false;
				}
			}
		}
		/// <summary>
		/// 获取标记当前某个字段当前是否排序了
		/// </summary>
		/// <param name="fieldTitle"></param>
		/// <returns></returns>
		public string GetSortArrow(string fieldTitle)
		{
			// Turns the stored field number into that column's main title and compares it with
			// fieldTitle. Only on a match does TJStockIndex.Instance.SortOrderType choose the
			// symbol.
			string result;
			string filedName;
			// No sort key means no arrow for any column. This early return also skips building the
			// FieldNumNameAll list.
			if (SortTagName == null)
			{
				return "";
			}
			else
			{
				// SortTagName is a field number; the column is matched by its main title.
				filedName = FieldNumNameAll.FirstOrDefault(f => f.FieldNum == SortTagName)?.MainTitle;
			}
			// If SortTagName matches no field number, filedName is null, no title matches and the
			// result is empty. Example: "FieldNum_ChengJiaoMoney" resolves to "成交额", so only
			// ChengJiaoMoney_Title, which passes that constant, can get an arrow. All 24 main
			// titles differ, so at most one column shows an arrow.
			if (fieldTitle == filedName)
			{//只有sortTagName正好匹配当前列名才给箭头符号
				// ASC gives ▲ and DESC gives ▼. The direction is read from TJStockIndex.Instance
				// at each call rather than stored here, so a title re-read after the direction
				// changes shows the new symbol.
				switch (TJStockIndex.Instance.SortOrderType)
				{
					case SortOrderType.ASC:
						result = ("▲");
						break;
					case SortOrderType.DESC:
						result = ("▼");
						break;

					default: //other setting no showing sort hint like ▲,▼
						result = ("");
						break;
				}
			}
			else
			{
				result = ("");
			}
			return result;
		}

		/// <summary>
		/// CallerMemberName fills propertyName with the calling member's name, so a bare call from
		/// the StockCode_Width setter raises "StockCode_Width". Callers that announce a different
		/// property, such as the IsVisible setters naming their Visibility partner, pass the name
		/// explicitly.
		/// </summary>
		public void DoNotifyPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Writes one console line per notification, so a single DoNotifyAllPropertyChanged
			// call produces 72 lines.
			Console.WriteLine($"DoNotifyPropertyChanged - {propertyName}");
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// This raises the title, width and visibility events of every column, for example
		/// "StockTitle_Title". Each read of FieldNumNameAll rebuilds the whole list.
		/// </summary>
		public void DoNotifyAllPropertyChanged()
		{
			// Reads the list through the static Instance instead of this; with only one object,
			// the two are the same.
			var list = GlobalData_StockUI.Instance.FieldNumNameAll;
			foreach (var item in list)
			{
				// Raising the "_Title" name makes bindings re-run the title getter, and with it
				// GetSortArrow, which is how a new sort column or direction reaches the headers.
				// MinWidth, IsVisible and colour names are not raised by this loop.
				DoNotifyPropertyChanged(item.FieldName + "_Title");
				DoNotifyPropertyChanged(item.FieldName + "_Width");
				DoNotifyPropertyChanged(item.FieldName + "_Visibility");
			}
		}



		#region 股票基本属性

		#region 为了简洁不破坏原有风格且WPF又需要字段, 所以原来的自定义属性只能在这里实例化
		#region 字段名
		/// <summary>
		/// Each main title is a compile-time constant, and Json.NET skips const members, so it is
		/// never written. The public alias field next to it is included in serialized output.
		/// </summary>
		public const string _StockTitle_MainTitle = "名称";
		/// <summary>
		/// Alias text is appended directly after the main title in StockTitle_Title. Left null, it
		/// adds nothing, because string concatenation treats null as empty.
		/// </summary>
		public string _StockTitle_AliasTitle;
		/// <summary>
		/// Alignment constants: StockTitle is Left, StockCode is Center and the other 22 columns
		/// are Right.
		/// </summary>
		public const TextAlignment _StockTitle_TextAlignment = TextAlignment.Left;

		public const string _StockCode_MainTitle = "编号";
		public string _StockCode_AliasTitle;
		public const TextAlignment _StockCode_TextAlignment = TextAlignment.Center;

		public const string _ZuiXinPrice_MainTitle = "最新";
		public string _ZuiXinPrice_AliasTitle;
		public const TextAlignment _ZuiXinPrice_TextAlignment = TextAlignment.Right;

		public const string _ZhangDiePrice_MainTitle = "涨跌";
		public string _ZhangDiePrice_AliasTitle;
		public const TextAlignment _ZhangDiePrice_TextAlignment = TextAlignment.Right;

		public const string _ZhangDieRate_MainTitle = "涨跌幅";
		public string _ZhangDieRate_AliasTitle;
		public const TextAlignment _ZhangDieRate_TextAlignment = TextAlignment.Right;

		public const string _ZuoShouPrice_MainTitle = "昨收";
		public string _ZuoShouPrice_AliasTitle;
		public const TextAlignment _ZuoShouPrice_TextAlignment = TextAlignment.Right;

		public const string _JinKaiPrice_MainTitle = "今开";
		public string _JinKaiPrice_AliasTitle;
		public const TextAlignment _JinKaiPrice_TextAlignment = TextAlignment.Right;

		public const string _ZuiGaoPrice_MainTitle = "最高";
		public string _ZuiGaoPrice_AliasTitle;
		public const TextAlignment _ZuiGaoPrice_TextAlignment = TextAlignment.Right;

		public const string _ZuiDiPrice_MainTitle = "最低";
		public string _ZuiDiPrice_AliasTitle;
		public const TextAlignment _ZuiDiPrice_TextAlignment = TextAlignment.Right;

		public const string _XianShouAmount_MainTitle = "现手";
		public string _XianShouAmount_AliasTitle;
		public const TextAlignment _XianShouAmount_TextAlignment = TextAlignment.Right;

		public const string _MaiRuPrice_MainTitle = "买入价";
		public string _MaiRuPrice_AliasTitle;
		public const TextAlignment _MaiRuPrice_TextAlignment = TextAlignment.Right;

		public const string _MaiChuPrice_MainTitle = "卖出价";
		public string _MaiChuPrice_AliasTitle;
		public const TextAlignment _MaiChuPrice_TextAlignment = TextAlignment.Right;

		public const string _ChengJiaoAmount_MainTitle = "成交量";
		public string _ChengJiaoAmount_AliasTitle;
		public const TextAlignment _ChengJiaoAmount_TextAlignment = TextAlignment.Right;

		public const string _ChengJiaoMoney_MainTitle = "成交额";
		public string _ChengJiaoMoney_AliasTitle;
		public const TextAlignment _ChengJiaoMoney_TextAlignment = TextAlignment.Right;

		public const string _LiangBiRate_MainTitle = "量比";
		public string _LiangBiRate_AliasTitle;
		public const TextAlignment _LiangBiRate_TextAlignment = TextAlignment.Right;

		public const string _HuanShouRate_MainTitle = "换手";
		public string _HuanShouRate_AliasTitle;
		public const TextAlignment _HuanShouRate_TextAlignment = TextAlignment.Right;

		public const string _WaiPanAmount_MainTitle = "外盘";
		public string _WaiPanAmount_AliasTitle;
		public const TextAlignment _WaiPanAmount_TextAlignment = TextAlignment.Right;

		public const string _NeiPanAmount_MainTitle = "内盘";
		public string _NeiPanAmount_AliasTitle;
		public const TextAlignment _NeiPanAmount_TextAlignment = TextAlignment.Right;

		public const string _ZongShiZhiMoney_MainTitle = "总市值";
		public string _ZongShiZhiMoney_AliasTitle;
		public const TextAlignment _ZongShiZhiMoney_TextAlignment = TextAlignment.Right;

		public const string _LiuTongShiZhiMoney_MainTitle = "流通市值";
		public string _LiuTongShiZhiMoney_AliasTitle;
		public const TextAlignment _LiuTongShiZhiMoney_TextAlignment = TextAlignment.Right;

		public const string _ChiCangAmount_MainTitle = "持仓量";
		public string _ChiCangAmount_AliasTitle;
		public const TextAlignment _ChiCangAmount_TextAlignment = TextAlignment.Right;

		public const string _ChengBenPrice_MainTitle = "成本价";
		public string _ChengBenPrice_AliasTitle;
		public const TextAlignment _ChengBenPrice_TextAlignment = TextAlignment.Right;

		public const string _JinRiYingKuiMoney_MainTitle = "今日盈亏";
		public string _JinRiYingKuiMoney_AliasTitle;
		public const TextAlignment _JinRiYingKuiMoney_TextAlignment = TextAlignment.Right;

		public const string _LeiJiYingKuiMoney_MainTitle = "累计盈亏";
		public string _LeiJiYingKuiMoney_AliasTitle;
		public const TextAlignment _LeiJiYingKuiMoney_TextAlignment = TextAlignment.Right;

		#endregion
		#region 字段是否可见

		/// <summary>
		/// Derived from StockTitle_IsVisible through IsVisibleConverter and has no setter. Bindings
		/// therefore learn of a change only because the IsVisible setter raises this name as well.
		/// </summary>
		[JsonIgnore]
		public System.Windows.Visibility StockTitle_Visibility => StockTitle_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string StockTitle_Title
		{
			// Joins main title, alias and arrow. With SortTagName "FieldNum_StockTitle" and ASC
			// order this gives "名称▲". The empty setter discards assignments, so the text always
			// comes from this getter.
			get => _StockTitle_MainTitle + _StockTitle_AliasTitle + GetSortArrow(_StockTitle_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double StockTitle_Width
		{
			// Reads the public backing field, which starts at 0.0 until it is set or loaded, and
			// is separate from the fixed minimum below.
			get => _StockTitle_Width;
			set
			{
				_StockTitle_Width = value;
				// Raises "StockTitle_Width" through CallerMemberName on every assignment, even
				// when the value is unchanged. Nothing here keeps the width at or above
				// StockTitle_MinWidth.
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 52.0 is StockTitle's minimum width. Being const, it is also left out of serialized
		/// output.
		/// </summary>
		public const double _StockTitle_Width_Raw = 52.0;
		public double _StockTitle_Width;
		/// <summary>
		/// Returns the const, so it never changes at runtime and no notification is raised for it.
		/// </summary>
		[JsonIgnore]
		public double StockTitle_MinWidth => _StockTitle_Width_Raw;
		/// <summary>
		/// The same 52.0, converted to a GridLength for layouts that need that type.
		/// </summary>
		[JsonIgnore]
		public System.Windows.GridLength StockTitle_MinWidth_GridLength => StockTitle_MinWidth.GridLengthConverter();
		/// <summary>
		/// Public and without JsonIgnore, so the visibility flag is part of serialized output;
		/// columns start visible.
		/// </summary>
		public bool _StockTitle_IsVisible = true;
		/// <summary>
		/// Raises two names: the flag's own name, and StockTitle_Visibility, whose getter depends
		/// on the flag.
		/// </summary>
		[JsonIgnore]
		public bool StockTitle_IsVisible { get => _StockTitle_IsVisible; set { _StockTitle_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(StockTitle_Visibility)); } }
		/// <summary>
		/// This default says whether the column takes the rise and fall colours; the field below
		/// starts from it.
		/// </summary>
		public const bool _StockTitle_IsUseZhangDieForegroudColor_Default = false;
		/// <summary>
		/// Starts from the false default, so StockTitle draws in plain colour until the flag is
		/// set.
		/// </summary>
		public bool _StockTitle_IsUseZhangDieForegroudColor = _StockTitle_IsUseZhangDieForegroudColor_Default;
		/// <summary>
		/// The setter notifies only this property's own name; no derived property depends on it.
		/// </summary>
		[JsonIgnore]
		public bool StockTitle_IsUseZhangDieForegroudColor { get => _StockTitle_IsUseZhangDieForegroudColor; set { _StockTitle_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		/// <summary>
		/// StockCode sits at default position 2, so "StockCode" and "StockCode_Raw" both start as
		/// "StockCode_2".
		/// </summary>
		[JsonIgnore]
		public System.Windows.Visibility StockCode_Visibility => StockCode_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string StockCode_Title
		{
			// Gives "编号" plus alias, and "编号▼" when SortTagName is "FieldNum_StockCode" and the
			// order is DESC.
			get => _StockCode_MainTitle + _StockCode_AliasTitle + GetSortArrow(_StockCode_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double StockCode_Width
		{
			get => _StockCode_Width;
			set
			{
				_StockCode_Width = value;
				// Like every width setter, this raises the property name even when the new value
				// equals the old one.
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 44.0 is StockCode's minimum width; StockCode_Width itself starts at 0.0 and is
		/// independent of it.
		/// </summary>
		public const double _StockCode_Width_Raw = 44.0;
		public double _StockCode_Width;
		[JsonIgnore]
		public double StockCode_MinWidth => _StockCode_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength StockCode_MinWidth_GridLength => StockCode_MinWidth.GridLengthConverter();
		public bool _StockCode_IsVisible = true;
		[JsonIgnore]
		public bool StockCode_IsVisible { get => _StockCode_IsVisible; set { _StockCode_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(StockCode_Visibility)); } }
		/// <summary>
		/// StockCode defaults to plain colouring, like StockTitle; 11 of the 24 columns default to
		/// true.
		/// </summary>
		public const bool _StockCode_IsUseZhangDieForegroudColor_Default = false;
		public bool _StockCode_IsUseZhangDieForegroudColor = _StockCode_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool StockCode_IsUseZhangDieForegroudColor { get => _StockCode_IsUseZhangDieForegroudColor; set { _StockCode_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		/// <summary>
		/// Third column by default: FieldDic_KeyFieldNum starts with "ZuiXinPrice_3" for it.
		/// </summary>
		[JsonIgnore]
		public System.Windows.Visibility ZuiXinPrice_Visibility => ZuiXinPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZuiXinPrice_Title
		{
			// With a null alias and SortTagName "FieldNum_ZuiXinPrice" in ASC order, this yields
			// "最新▲"; with another column sorted, it is just "最新".
			get => _ZuiXinPrice_MainTitle + _ZuiXinPrice_AliasTitle + GetSortArrow(_ZuiXinPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZuiXinPrice_Width
		{
			get => _ZuiXinPrice_Width;
			set
			{
				_ZuiXinPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// ZuiXinPrice's minimum width of 48.0 is shared with ZuoShouPrice, JinKaiPrice,
		/// ZuiGaoPrice, ZuiDiPrice, XianShouAmount and ChengBenPrice.
		/// </summary>
		public const double _ZuiXinPrice_Width_Raw = 48.0;
		public double _ZuiXinPrice_Width;
		[JsonIgnore]
		public double ZuiXinPrice_MinWidth => _ZuiXinPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZuiXinPrice_MinWidth_GridLength => ZuiXinPrice_MinWidth.GridLengthConverter();
		public bool _ZuiXinPrice_IsVisible = true;
		[JsonIgnore]
		public bool ZuiXinPrice_IsVisible { get => _ZuiXinPrice_IsVisible; set { _ZuiXinPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZuiXinPrice_Visibility)); } }
		/// <summary>
		/// ZuiXinPrice is the first column in position order whose colour default is true.
		/// </summary>
		public const bool _ZuiXinPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _ZuiXinPrice_IsUseZhangDieForegroudColor = _ZuiXinPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZuiXinPrice_IsUseZhangDieForegroudColor { get => _ZuiXinPrice_IsUseZhangDieForegroudColor; set { _ZuiXinPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ZhangDiePrice_Visibility => ZhangDiePrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZhangDiePrice_Title
		{
			// GetSortArrow compares whole titles, so "涨跌" does not match ZhangDieRate's "涨跌幅".
			// Sorting by one of these two columns never marks the other.
			get => _ZhangDiePrice_MainTitle + _ZhangDiePrice_AliasTitle + GetSortArrow(_ZhangDiePrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZhangDiePrice_Width
		{
			get => _ZhangDiePrice_Width;
			set
			{
				_ZhangDiePrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 42.0 minimum width; default position 4, so both keys start as "ZhangDiePrice_4".
		/// </summary>
		public const double _ZhangDiePrice_Width_Raw = 42.0;
		public double _ZhangDiePrice_Width;
		[JsonIgnore]
		public double ZhangDiePrice_MinWidth => _ZhangDiePrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZhangDiePrice_MinWidth_GridLength => ZhangDiePrice_MinWidth.GridLengthConverter();
		public bool _ZhangDiePrice_IsVisible = true;
		[JsonIgnore]
		public bool ZhangDiePrice_IsVisible { get => _ZhangDiePrice_IsVisible; set { _ZhangDiePrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZhangDiePrice_Visibility)); } }
		/// <summary>
		/// Defaults to true, like its neighbours ZuiXinPrice and ZhangDieRate.
		/// </summary>
		public const bool _ZhangDiePrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _ZhangDiePrice_IsUseZhangDieForegroudColor = _ZhangDiePrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZhangDiePrice_IsUseZhangDieForegroudColor { get => _ZhangDiePrice_IsUseZhangDieForegroudColor; set { _ZhangDiePrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ZhangDieRate_Visibility => ZhangDieRate_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZhangDieRate_Title
		{
			// Title "涨跌幅". SortTagName "FieldNum_ZhangDieRate" puts the arrow here and not on
			// ZhangDiePrice.
			get => _ZhangDieRate_MainTitle + _ZhangDieRate_AliasTitle + GetSortArrow(_ZhangDieRate_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZhangDieRate_Width
		{
			get => _ZhangDieRate_Width;
			set
			{
				_ZhangDieRate_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 44.0, the same minimum as StockCode; default position 5.
		/// </summary>
		public const double _ZhangDieRate_Width_Raw = 44.0;
		public double _ZhangDieRate_Width;
		[JsonIgnore]
		public double ZhangDieRate_MinWidth => _ZhangDieRate_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZhangDieRate_MinWidth_GridLength => ZhangDieRate_MinWidth.GridLengthConverter();
		public bool _ZhangDieRate_IsVisible = true;
		[JsonIgnore]
		public bool ZhangDieRate_IsVisible { get => _ZhangDieRate_IsVisible; set { _ZhangDieRate_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZhangDieRate_Visibility)); } }
		public const bool _ZhangDieRate_IsUseZhangDieForegroudColor_Default = true;
		public bool _ZhangDieRate_IsUseZhangDieForegroudColor = _ZhangDieRate_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZhangDieRate_IsUseZhangDieForegroudColor { get => _ZhangDieRate_IsUseZhangDieForegroudColor; set { _ZhangDieRate_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		/// <summary>
		/// Setting ZuoShouPrice_IsVisible to false raises "ZuoShouPrice_IsVisible" and
		/// "ZuoShouPrice_Visibility", and this getter then recomputes from the new flag.
		/// </summary>
		[JsonIgnore]
		public System.Windows.Visibility ZuoShouPrice_Visibility => ZuoShouPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZuoShouPrice_Title
		{
			// Title "昨收", with an arrow only while SortTagName is "FieldNum_ZuoShouPrice".
			get => _ZuoShouPrice_MainTitle + _ZuoShouPrice_AliasTitle + GetSortArrow(_ZuoShouPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZuoShouPrice_Width
		{
			get => _ZuoShouPrice_Width;
			set
			{
				_ZuoShouPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 48.0 minimum width; default position 6.
		/// </summary>
		public const double _ZuoShouPrice_Width_Raw = 48.0;
		public double _ZuoShouPrice_Width;
		[JsonIgnore]
		public double ZuoShouPrice_MinWidth => _ZuoShouPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZuoShouPrice_MinWidth_GridLength => ZuoShouPrice_MinWidth.GridLengthConverter();
		public bool _ZuoShouPrice_IsVisible = true;
		[JsonIgnore]
		public bool ZuoShouPrice_IsVisible { get => _ZuoShouPrice_IsVisible; set { _ZuoShouPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZuoShouPrice_Visibility)); } }
		/// <summary>
		/// Defaults to false, unlike JinKaiPrice, ZuiGaoPrice and ZuiDiPrice, which follow it and
		/// default to true.
		/// </summary>
		public const bool _ZuoShouPrice_IsUseZhangDieForegroudColor_Default = false;
		public bool _ZuoShouPrice_IsUseZhangDieForegroudColor = _ZuoShouPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZuoShouPrice_IsUseZhangDieForegroudColor { get => _ZuoShouPrice_IsUseZhangDieForegroudColor; set { _ZuoShouPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility JinKaiPrice_Visibility => JinKaiPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string JinKaiPrice_Title
		{
			// The arrow comes after any alias: with alias "(A)" and DESC order this gives
			// "今开(A)▼".
			get => _JinKaiPrice_MainTitle + _JinKaiPrice_AliasTitle + GetSortArrow(_JinKaiPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double JinKaiPrice_Width
		{
			get => _JinKaiPrice_Width;
			set
			{
				_JinKaiPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 7; minimum width 48.0.
		/// </summary>
		public const double _JinKaiPrice_Width_Raw = 48.0;
		public double _JinKaiPrice_Width;
		[JsonIgnore]
		public double JinKaiPrice_MinWidth => _JinKaiPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength JinKaiPrice_MinWidth_GridLength => JinKaiPrice_MinWidth.GridLengthConverter();
		public bool _JinKaiPrice_IsVisible = true;
		[JsonIgnore]
		public bool JinKaiPrice_IsVisible { get => _JinKaiPrice_IsVisible; set { _JinKaiPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(JinKaiPrice_Visibility)); } }
		public const bool _JinKaiPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _JinKaiPrice_IsUseZhangDieForegroudColor = _JinKaiPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool JinKaiPrice_IsUseZhangDieForegroudColor { get => _JinKaiPrice_IsUseZhangDieForegroudColor; set { _JinKaiPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ZuiGaoPrice_Visibility => ZuiGaoPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZuiGaoPrice_Title
		{
			// While a sort key is set, each read of this title builds a full FieldNumNameAll list
			// inside GetSortArrow, so refreshing all 24 titles builds 24 lists.
			get => _ZuiGaoPrice_MainTitle + _ZuiGaoPrice_AliasTitle + GetSortArrow(_ZuiGaoPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZuiGaoPrice_Width
		{
			get => _ZuiGaoPrice_Width;
			set
			{
				_ZuiGaoPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 8; minimum width 48.0.
		/// </summary>
		public const double _ZuiGaoPrice_Width_Raw = 48.0;
		public double _ZuiGaoPrice_Width;
		[JsonIgnore]
		public double ZuiGaoPrice_MinWidth => _ZuiGaoPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZuiGaoPrice_MinWidth_GridLength => ZuiGaoPrice_MinWidth.GridLengthConverter();
		public bool _ZuiGaoPrice_IsVisible = true;
		[JsonIgnore]
		public bool ZuiGaoPrice_IsVisible { get => _ZuiGaoPrice_IsVisible; set { _ZuiGaoPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZuiGaoPrice_Visibility)); } }
		public const bool _ZuiGaoPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _ZuiGaoPrice_IsUseZhangDieForegroudColor = _ZuiGaoPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZuiGaoPrice_IsUseZhangDieForegroudColor { get => _ZuiGaoPrice_IsUseZhangDieForegroudColor; set { _ZuiGaoPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ZuiDiPrice_Visibility => ZuiDiPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZuiDiPrice_Title
		{
			// SortTagName "FieldNum_ZuiDiPrice" with a SortOrderType other than ASC or DESC gives
			// plain "最低" with no arrow.
			get => _ZuiDiPrice_MainTitle + _ZuiDiPrice_AliasTitle + GetSortArrow(_ZuiDiPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZuiDiPrice_Width
		{
			get => _ZuiDiPrice_Width;
			set
			{
				_ZuiDiPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 9; minimum width 48.0.
		/// </summary>
		public const double _ZuiDiPrice_Width_Raw = 48.0;
		public double _ZuiDiPrice_Width;
		[JsonIgnore]
		public double ZuiDiPrice_MinWidth => _ZuiDiPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZuiDiPrice_MinWidth_GridLength => ZuiDiPrice_MinWidth.GridLengthConverter();
		public bool _ZuiDiPrice_IsVisible = true;
		[JsonIgnore]
		public bool ZuiDiPrice_IsVisible { get => _ZuiDiPrice_IsVisible; set { _ZuiDiPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZuiDiPrice_Visibility)); } }
		public const bool _ZuiDiPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _ZuiDiPrice_IsUseZhangDieForegroudColor = _ZuiDiPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZuiDiPrice_IsUseZhangDieForegroudColor { get => _ZuiDiPrice_IsUseZhangDieForegroudColor; set { _ZuiDiPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility XianShouAmount_Visibility => XianShouAmount_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string XianShouAmount_Title
		{
			// Title "现手"; the alias field is empty until something assigns it, so by default only
			// the main title and arrow show.
			get => _XianShouAmount_MainTitle + _XianShouAmount_AliasTitle + GetSortArrow(_XianShouAmount_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double XianShouAmount_Width
		{
			get => _XianShouAmount_Width;
			set
			{
				_XianShouAmount_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 10; minimum width 48.0.
		/// </summary>
		public const double _XianShouAmount_Width_Raw = 48.0;
		public double _XianShouAmount_Width;
		[JsonIgnore]
		public double XianShouAmount_MinWidth => _XianShouAmount_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength XianShouAmount_MinWidth_GridLength => XianShouAmount_MinWidth.GridLengthConverter();
		public bool _XianShouAmount_IsVisible = true;
		[JsonIgnore]
		public bool XianShouAmount_IsVisible { get => _XianShouAmount_IsVisible; set { _XianShouAmount_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(XianShouAmount_Visibility)); } }
		public const bool _XianShouAmount_IsUseZhangDieForegroudColor_Default = true;
		public bool _XianShouAmount_IsUseZhangDieForegroudColor = _XianShouAmount_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool XianShouAmount_IsUseZhangDieForegroudColor { get => _XianShouAmount_IsUseZhangDieForegroudColor; set { _XianShouAmount_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility MaiRuPrice_Visibility => MaiRuPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string MaiRuPrice_Title
		{
			// Title "买入价"; matched against SortTagName "FieldNum_MaiRuPrice".
			get => _MaiRuPrice_MainTitle + _MaiRuPrice_AliasTitle + GetSortArrow(_MaiRuPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double MaiRuPrice_Width
		{
			get => _MaiRuPrice_Width;
			set
			{
				_MaiRuPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 60.0, wider than the price columns before it; default position 11.
		/// </summary>
		public const double _MaiRuPrice_Width_Raw = 60.0;
		public double _MaiRuPrice_Width;
		[JsonIgnore]
		public double MaiRuPrice_MinWidth => _MaiRuPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength MaiRuPrice_MinWidth_GridLength => MaiRuPrice_MinWidth.GridLengthConverter();
		public bool _MaiRuPrice_IsVisible = true;
		[JsonIgnore]
		public bool MaiRuPrice_IsVisible { get => _MaiRuPrice_IsVisible; set { _MaiRuPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(MaiRuPrice_Visibility)); } }
		public const bool _MaiRuPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _MaiRuPrice_IsUseZhangDieForegroudColor = _MaiRuPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool MaiRuPrice_IsUseZhangDieForegroudColor { get => _MaiRuPrice_IsUseZhangDieForegroudColor; set { _MaiRuPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility MaiChuPrice_Visibility => MaiChuPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string MaiChuPrice_Title
		{
			// Title "卖出价"; it shows the arrow only when SortTagName is "FieldNum_MaiChuPrice".
			get => _MaiChuPrice_MainTitle + _MaiChuPrice_AliasTitle + GetSortArrow(_MaiChuPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double MaiChuPrice_Width
		{
			get => _MaiChuPrice_Width;
			set
			{
				_MaiChuPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 12; minimum width 60.0.
		/// </summary>
		public const double _MaiChuPrice_Width_Raw = 60.0;
		public double _MaiChuPrice_Width;
		[JsonIgnore]
		public double MaiChuPrice_MinWidth => _MaiChuPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength MaiChuPrice_MinWidth_GridLength => MaiChuPrice_MinWidth.GridLengthConverter();
		public bool _MaiChuPrice_IsVisible = true;
		[JsonIgnore]
		public bool MaiChuPrice_IsVisible { get => _MaiChuPrice_IsVisible; set { _MaiChuPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(MaiChuPrice_Visibility)); } }
		/// <summary>
		/// The last column before the profit columns to default to true; positions 13 to 22 default
		/// to false.
		/// </summary>
		public const bool _MaiChuPrice_IsUseZhangDieForegroudColor_Default = true;
		public bool _MaiChuPrice_IsUseZhangDieForegroudColor = _MaiChuPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool MaiChuPrice_IsUseZhangDieForegroudColor { get => _MaiChuPrice_IsUseZhangDieForegroudColor; set { _MaiChuPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ChengJiaoAmount_Visibility => ChengJiaoAmount_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ChengJiaoAmount_Title
		{
			// Title "成交量"; distinct from "成交额", so the two volume columns never share an arrow.
			get => _ChengJiaoAmount_MainTitle + _ChengJiaoAmount_AliasTitle + GetSortArrow(_ChengJiaoAmount_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ChengJiaoAmount_Width
		{
			get => _ChengJiaoAmount_Width;
			set
			{
				_ChengJiaoAmount_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 60.0 minimum width; default position 13.
		/// </summary>
		public const double _ChengJiaoAmount_Width_Raw = 60.0;
		public double _ChengJiaoAmount_Width;
		[JsonIgnore]
		public double ChengJiaoAmount_MinWidth => _ChengJiaoAmount_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ChengJiaoAmount_MinWidth_GridLength => ChengJiaoAmount_MinWidth.GridLengthConverter();
		public bool _ChengJiaoAmount_IsVisible = true;
		[JsonIgnore]
		public bool ChengJiaoAmount_IsVisible { get => _ChengJiaoAmount_IsVisible; set { _ChengJiaoAmount_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ChengJiaoAmount_Visibility)); } }
		public const bool _ChengJiaoAmount_IsUseZhangDieForegroudColor_Default = false;
		public bool _ChengJiaoAmount_IsUseZhangDieForegroudColor = _ChengJiaoAmount_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ChengJiaoAmount_IsUseZhangDieForegroudColor { get => _ChengJiaoAmount_IsUseZhangDieForegroudColor; set { _ChengJiaoAmount_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ChengJiaoMoney_Visibility => ChengJiaoMoney_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ChengJiaoMoney_Title
		{
			// Title "成交额", the example traced in GetSortArrow.
			get => _ChengJiaoMoney_MainTitle + _ChengJiaoMoney_AliasTitle + GetSortArrow(_ChengJiaoMoney_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ChengJiaoMoney_Width
		{
			get => _ChengJiaoMoney_Width;
			set
			{
				_ChengJiaoMoney_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 60.0 minimum width; default position 14.
		/// </summary>
		public const double _ChengJiaoMoney_Width_Raw = 60.0;
		public double _ChengJiaoMoney_Width;
		[JsonIgnore]
		public double ChengJiaoMoney_MinWidth => _ChengJiaoMoney_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ChengJiaoMoney_MinWidth_GridLength => ChengJiaoMoney_MinWidth.GridLengthConverter();
		public bool _ChengJiaoMoney_IsVisible = true;
		[JsonIgnore]
		public bool ChengJiaoMoney_IsVisible { get => _ChengJiaoMoney_IsVisible; set { _ChengJiaoMoney_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ChengJiaoMoney_Visibility)); } }
		public const bool _ChengJiaoMoney_IsUseZhangDieForegroudColor_Default = false;
		public bool _ChengJiaoMoney_IsUseZhangDieForegroudColor = _ChengJiaoMoney_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ChengJiaoMoney_IsUseZhangDieForegroudColor { get => _ChengJiaoMoney_IsUseZhangDieForegroudColor; set { _ChengJiaoMoney_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility LiangBiRate_Visibility => LiangBiRate_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string LiangBiRate_Title
		{
			// Title "量比", the shortest header text among the columns with a narrow minimum.
			get => _LiangBiRate_MainTitle + _LiangBiRate_AliasTitle + GetSortArrow(_LiangBiRate_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double LiangBiRate_Width
		{
			get => _LiangBiRate_Width;
			set
			{
				_LiangBiRate_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 30.0 is the smallest minimum width of all 24 columns; default position 15.
		/// </summary>
		public const double _LiangBiRate_Width_Raw = 30.0;
		public double _LiangBiRate_Width;
		[JsonIgnore]
		public double LiangBiRate_MinWidth => _LiangBiRate_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength LiangBiRate_MinWidth_GridLength => LiangBiRate_MinWidth.GridLengthConverter();
		public bool _LiangBiRate_IsVisible = true;
		[JsonIgnore]
		public bool LiangBiRate_IsVisible { get => _LiangBiRate_IsVisible; set { _LiangBiRate_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(LiangBiRate_Visibility)); } }
		public const bool _LiangBiRate_IsUseZhangDieForegroudColor_Default = false;
		public bool _LiangBiRate_IsUseZhangDieForegroudColor = _LiangBiRate_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool LiangBiRate_IsUseZhangDieForegroudColor { get => _LiangBiRate_IsUseZhangDieForegroudColor; set { _LiangBiRate_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility HuanShouRate_Visibility => HuanShouRate_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string HuanShouRate_Title
		{
			// Title "换手"; it shows an arrow only while SortTagName is "FieldNum_HuanShouRate".
			get => _HuanShouRate_MainTitle + _HuanShouRate_AliasTitle + GetSortArrow(_HuanShouRate_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double HuanShouRate_Width
		{
			get => _HuanShouRate_Width;
			set
			{
				_HuanShouRate_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 50.0 is used by this column alone; default position 16.
		/// </summary>
		public const double _HuanShouRate_Width_Raw = 50.0;
		public double _HuanShouRate_Width;
		[JsonIgnore]
		public double HuanShouRate_MinWidth => _HuanShouRate_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength HuanShouRate_MinWidth_GridLength => HuanShouRate_MinWidth.GridLengthConverter();
		public bool _HuanShouRate_IsVisible = true;
		[JsonIgnore]
		public bool HuanShouRate_IsVisible { get => _HuanShouRate_IsVisible; set { _HuanShouRate_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(HuanShouRate_Visibility)); } }
		public const bool _HuanShouRate_IsUseZhangDieForegroudColor_Default = false;
		public bool _HuanShouRate_IsUseZhangDieForegroudColor = _HuanShouRate_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool HuanShouRate_IsUseZhangDieForegroudColor { get => _HuanShouRate_IsUseZhangDieForegroudColor; set { _HuanShouRate_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility WaiPanAmount_Visibility => WaiPanAmount_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string WaiPanAmount_Title
		{
			// Title "外盘"; its counterpart NeiPanAmount uses "内盘", so the two are matched
			// separately.
			get => _WaiPanAmount_MainTitle + _WaiPanAmount_AliasTitle + GetSortArrow(_WaiPanAmount_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double WaiPanAmount_Width
		{
			get => _WaiPanAmount_Width;
			set
			{
				_WaiPanAmount_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 62.0 minimum width, shared with NeiPanAmount, ZongShiZhiMoney, LiuTongShiZhiMoney and
		/// ChiCangAmount; default position 17.
		/// </summary>
		public const double _WaiPanAmount_Width_Raw = 62.0;
		public double _WaiPanAmount_Width;
		[JsonIgnore]
		public double WaiPanAmount_MinWidth => _WaiPanAmount_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength WaiPanAmount_MinWidth_GridLength => WaiPanAmount_MinWidth.GridLengthConverter();
		public bool _WaiPanAmount_IsVisible = true;
		[JsonIgnore]
		public bool WaiPanAmount_IsVisible { get => _WaiPanAmount_IsVisible; set { _WaiPanAmount_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(WaiPanAmount_Visibility)); } }
		public const bool _WaiPanAmount_IsUseZhangDieForegroudColor_Default = false;
		public bool _WaiPanAmount_IsUseZhangDieForegroudColor = _WaiPanAmount_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool WaiPanAmount_IsUseZhangDieForegroudColor { get => _WaiPanAmount_IsUseZhangDieForegroudColor; set { _WaiPanAmount_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility NeiPanAmount_Visibility => NeiPanAmount_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string NeiPanAmount_Title
		{
			// Title "内盘"; only SortTagName "FieldNum_NeiPanAmount" marks it.
			get => _NeiPanAmount_MainTitle + _NeiPanAmount_AliasTitle + GetSortArrow(_NeiPanAmount_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double NeiPanAmount_Width
		{
			get => _NeiPanAmount_Width;
			set
			{
				_NeiPanAmount_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 18; minimum width 62.0.
		/// </summary>
		public const double _NeiPanAmount_Width_Raw = 62.0;
		public double _NeiPanAmount_Width;
		[JsonIgnore]
		public double NeiPanAmount_MinWidth => _NeiPanAmount_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength NeiPanAmount_MinWidth_GridLength => NeiPanAmount_MinWidth.GridLengthConverter();
		public bool _NeiPanAmount_IsVisible = true;
		[JsonIgnore]
		public bool NeiPanAmount_IsVisible { get => _NeiPanAmount_IsVisible; set { _NeiPanAmount_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(NeiPanAmount_Visibility)); } }
		public const bool _NeiPanAmount_IsUseZhangDieForegroudColor_Default = false;
		public bool _NeiPanAmount_IsUseZhangDieForegroudColor = _NeiPanAmount_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool NeiPanAmount_IsUseZhangDieForegroudColor { get => _NeiPanAmount_IsUseZhangDieForegroudColor; set { _NeiPanAmount_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ZongShiZhiMoney_Visibility => ZongShiZhiMoney_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ZongShiZhiMoney_Title
		{
			// Title "总市值"; whole-string comparison keeps it apart from LiuTongShiZhiMoney's
			// "流通市值".
			get => _ZongShiZhiMoney_MainTitle + _ZongShiZhiMoney_AliasTitle + GetSortArrow(_ZongShiZhiMoney_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ZongShiZhiMoney_Width
		{
			get => _ZongShiZhiMoney_Width;
			set
			{
				_ZongShiZhiMoney_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 19; minimum width 62.0.
		/// </summary>
		public const double _ZongShiZhiMoney_Width_Raw = 62.0;
		public double _ZongShiZhiMoney_Width;
		[JsonIgnore]
		public double ZongShiZhiMoney_MinWidth => _ZongShiZhiMoney_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ZongShiZhiMoney_MinWidth_GridLength => ZongShiZhiMoney_MinWidth.GridLengthConverter();
		public bool _ZongShiZhiMoney_IsVisible = true;
		[JsonIgnore]
		public bool ZongShiZhiMoney_IsVisible { get => _ZongShiZhiMoney_IsVisible; set { _ZongShiZhiMoney_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ZongShiZhiMoney_Visibility)); } }
		public const bool _ZongShiZhiMoney_IsUseZhangDieForegroudColor_Default = false;
		public bool _ZongShiZhiMoney_IsUseZhangDieForegroudColor = _ZongShiZhiMoney_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ZongShiZhiMoney_IsUseZhangDieForegroudColor { get => _ZongShiZhiMoney_IsUseZhangDieForegroudColor; set { _ZongShiZhiMoney_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility LiuTongShiZhiMoney_Visibility => LiuTongShiZhiMoney_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string LiuTongShiZhiMoney_Title
		{
			// Title "流通市值"; the arrow follows any alias text.
			get => _LiuTongShiZhiMoney_MainTitle + _LiuTongShiZhiMoney_AliasTitle + GetSortArrow(_LiuTongShiZhiMoney_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double LiuTongShiZhiMoney_Width
		{
			get => _LiuTongShiZhiMoney_Width;
			set
			{
				_LiuTongShiZhiMoney_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Default position 20; minimum width 62.0.
		/// </summary>
		public const double _LiuTongShiZhiMoney_Width_Raw = 62.0;
		public double _LiuTongShiZhiMoney_Width;
		[JsonIgnore]
		public double LiuTongShiZhiMoney_MinWidth => _LiuTongShiZhiMoney_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength LiuTongShiZhiMoney_MinWidth_GridLength => LiuTongShiZhiMoney_MinWidth.GridLengthConverter();
		public bool _LiuTongShiZhiMoney_IsVisible = true;
		[JsonIgnore]
		public bool LiuTongShiZhiMoney_IsVisible { get => _LiuTongShiZhiMoney_IsVisible; set { _LiuTongShiZhiMoney_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(LiuTongShiZhiMoney_Visibility)); } }
		public const bool _LiuTongShiZhiMoney_IsUseZhangDieForegroudColor_Default = false;
		public bool _LiuTongShiZhiMoney_IsUseZhangDieForegroudColor = _LiuTongShiZhiMoney_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool LiuTongShiZhiMoney_IsUseZhangDieForegroudColor { get => _LiuTongShiZhiMoney_IsUseZhangDieForegroudColor; set { _LiuTongShiZhiMoney_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ChiCangAmount_Visibility => ChiCangAmount_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ChiCangAmount_Title
		{
			// Title "持仓量"; with ASC order and SortTagName "FieldNum_ChiCangAmount" it reads
			// "持仓量▲".
			get => _ChiCangAmount_MainTitle + _ChiCangAmount_AliasTitle + GetSortArrow(_ChiCangAmount_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ChiCangAmount_Width
		{
			get => _ChiCangAmount_Width;
			set
			{
				_ChiCangAmount_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// The last of the 62.0 group; default position 21.
		/// </summary>
		public const double _ChiCangAmount_Width_Raw = 62.0;
		public double _ChiCangAmount_Width;
		[JsonIgnore]
		public double ChiCangAmount_MinWidth => _ChiCangAmount_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ChiCangAmount_MinWidth_GridLength => ChiCangAmount_MinWidth.GridLengthConverter();
		public bool _ChiCangAmount_IsVisible = true;
		[JsonIgnore]
		public bool ChiCangAmount_IsVisible { get => _ChiCangAmount_IsVisible; set { _ChiCangAmount_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ChiCangAmount_Visibility)); } }
		public const bool _ChiCangAmount_IsUseZhangDieForegroudColor_Default = false;
		public bool _ChiCangAmount_IsUseZhangDieForegroudColor = _ChiCangAmount_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ChiCangAmount_IsUseZhangDieForegroudColor { get => _ChiCangAmount_IsUseZhangDieForegroudColor; set { _ChiCangAmount_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility ChengBenPrice_Visibility => ChengBenPrice_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string ChengBenPrice_Title
		{
			// Title "成本价"; only SortTagName "FieldNum_ChengBenPrice" puts an arrow here.
			get => _ChengBenPrice_MainTitle + _ChengBenPrice_AliasTitle + GetSortArrow(_ChengBenPrice_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double ChengBenPrice_Width
		{
			get => _ChengBenPrice_Width;
			set
			{
				_ChengBenPrice_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 48.0 minimum width; default position 22.
		/// </summary>
		public const double _ChengBenPrice_Width_Raw = 48.0;
		public double _ChengBenPrice_Width;
		[JsonIgnore]
		public double ChengBenPrice_MinWidth => _ChengBenPrice_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength ChengBenPrice_MinWidth_GridLength => ChengBenPrice_MinWidth.GridLengthConverter();
		public bool _ChengBenPrice_IsVisible = true;
		[JsonIgnore]
		public bool ChengBenPrice_IsVisible { get => _ChengBenPrice_IsVisible; set { _ChengBenPrice_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(ChengBenPrice_Visibility)); } }
		/// <summary>
		/// The last column that defaults to false; the two columns after it default to true.
		/// </summary>
		public const bool _ChengBenPrice_IsUseZhangDieForegroudColor_Default = false;
		public bool _ChengBenPrice_IsUseZhangDieForegroudColor = _ChengBenPrice_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool ChengBenPrice_IsUseZhangDieForegroudColor { get => _ChengBenPrice_IsUseZhangDieForegroudColor; set { _ChengBenPrice_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility JinRiYingKuiMoney_Visibility => JinRiYingKuiMoney_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string JinRiYingKuiMoney_Title
		{
			// Title "今日盈亏"; with DESC order and SortTagName "FieldNum_JinRiYingKuiMoney" it reads
			// "今日盈亏▼".
			get => _JinRiYingKuiMoney_MainTitle + _JinRiYingKuiMoney_AliasTitle + GetSortArrow(_JinRiYingKuiMoney_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double JinRiYingKuiMoney_Width
		{
			get => _JinRiYingKuiMoney_Width;
			set
			{
				_JinRiYingKuiMoney_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 68.0, the widest minimum, shared only with LeiJiYingKuiMoney; default position 23.
		/// </summary>
		public const double _JinRiYingKuiMoney_Width_Raw = 68.0;
		public double _JinRiYingKuiMoney_Width;
		[JsonIgnore]
		public double JinRiYingKuiMoney_MinWidth => _JinRiYingKuiMoney_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength JinRiYingKuiMoney_MinWidth_GridLength => JinRiYingKuiMoney_MinWidth.GridLengthConverter();
		public bool _JinRiYingKuiMoney_IsVisible = true;
		[JsonIgnore]
		public bool JinRiYingKuiMoney_IsVisible { get => _JinRiYingKuiMoney_IsVisible; set { _JinRiYingKuiMoney_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(JinRiYingKuiMoney_Visibility)); } }
		/// <summary>
		/// Defaults to true, so this column starts with rise and fall colouring.
		/// </summary>
		public const bool _JinRiYingKuiMoney_IsUseZhangDieForegroudColor_Default = true;
		public bool _JinRiYingKuiMoney_IsUseZhangDieForegroudColor = _JinRiYingKuiMoney_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool JinRiYingKuiMoney_IsUseZhangDieForegroudColor { get => _JinRiYingKuiMoney_IsUseZhangDieForegroudColor; set { _JinRiYingKuiMoney_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }


		[JsonIgnore]
		public System.Windows.Visibility LeiJiYingKuiMoney_Visibility => LeiJiYingKuiMoney_IsVisible.IsVisibleConverter();

		[JsonIgnore]
		public string LeiJiYingKuiMoney_Title
		{
			// Title "累计盈亏"; it is matched against SortTagName "FieldNum_LeiJiYingKuiMoney".
			get => _LeiJiYingKuiMoney_MainTitle + _LeiJiYingKuiMoney_AliasTitle + GetSortArrow(_LeiJiYingKuiMoney_MainTitle);
			set { }
		}
		[JsonIgnore]
		public double LeiJiYingKuiMoney_Width
		{
			get => _LeiJiYingKuiMoney_Width;
			set
			{
				_LeiJiYingKuiMoney_Width = value;
				DoNotifyPropertyChanged();
			}
		}
		/// <summary>
		/// 68.0 minimum width. As the last key of FieldNameToNumdic, this column gets default
		/// position 24, so both keys start as "LeiJiYingKuiMoney_24".
		/// </summary>
		public const double _LeiJiYingKuiMoney_Width_Raw = 68.0;
		public double _LeiJiYingKuiMoney_Width;
		[JsonIgnore]
		public double LeiJiYingKuiMoney_MinWidth => _LeiJiYingKuiMoney_Width_Raw;
		[JsonIgnore]
		public System.Windows.GridLength LeiJiYingKuiMoney_MinWidth_GridLength => LeiJiYingKuiMoney_MinWidth.GridLengthConverter();
		public bool _LeiJiYingKuiMoney_IsVisible = true;
		[JsonIgnore]
		public bool LeiJiYingKuiMoney_IsVisible { get => _LeiJiYingKuiMoney_IsVisible; set { _LeiJiYingKuiMoney_IsVisible = value; DoNotifyPropertyChanged(); DoNotifyPropertyChanged(nameof(LeiJiYingKuiMoney_Visibility)); } }
		/// <summary>
		/// Defaults to true, like JinRiYingKuiMoney just above it.
		/// </summary>
		public const bool _LeiJiYingKuiMoney_IsUseZhangDieForegroudColor_Default = true;
		public bool _LeiJiYingKuiMoney_IsUseZhangDieForegroudColor = _LeiJiYingKuiMoney_IsUseZhangDieForegroudColor_Default;
		[JsonIgnore]
		public bool LeiJiYingKuiMoney_IsUseZhangDieForegroudColor { get => _LeiJiYingKuiMoney_IsUseZhangDieForegroudColor; set { _LeiJiYingKuiMoney_IsUseZhangDieForegroudColor = value; DoNotifyPropertyChanged(); } }
		#endregion
		#endregion
		#endregion
	}
}
