namespace GalroZa.TypeExtention
{
    using System;

    /// <summary>
    /// 用于ui或行情数据处理的拓展为<see cref="String"/>类型
    /// </summary>
    public static class StockData_StringExtention
    {
        #region Int
        /// <summary>
        /// 若成功转换为price则为转换的值;反则返回def
        /// </summary>
        /// <param name="self"></param>
        /// <param name="def">转换失败时的默认值</param>
        /// <returns>转换的值或者def</returns>
        public static int StockApi_Price_StringToInt(this string self, int def) => int.TryParse(s: self, result: out int value) ? value : def;
        #endregion Int

        #region Long
        /// <summary>
        /// 若成功转换为price则为转换的值;反则返回def
        /// <para>通常用于转换4位小数量化价格</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="def">转换失败时的默认值</param>
        /// <returns>转换的值或者def</returns>
        public static long StockApi_Price_StringToLong(this string self, long def) => long.TryParse(s: self, result: out long value) ? value : def;
        #endregion Long

        #region Float
        /// <summary>
        /// 若成功转换为price则为转换的值;反则返回def
        /// <para>通常用于转换两位小数的量化价格,例如均价(30.0)</para>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="def">转换失败时的默认值</param>
        /// <returns>转换的值或者def</returns>
        public static float StockApi_Price_StringToFloat(this string self, float def) => float.TryParse(s: self, result: out float value) ? value : def;
        #endregion Float

        /// <summary>
        /// 安全的隐式转换为int类型变量
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static int StringToInt(this string self) => int.TryParse(s: self, result: out int value) ? value : 0;

        #region Decimal
        /// <summary>
        /// 将传入的字符串以金额形式输出为<see cref="decimal"/>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="def">转换失败时的默认值</param>
        /// <returns>转换的值或者def</returns>
        public static decimal StockApi_Money_StringToDecimal(this string self, decimal def) => decimal.TryParse(s: self, result: out decimal value) ? value : def;
        #endregion Decimal
    }
}
