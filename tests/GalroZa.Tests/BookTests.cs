using GalroZa.bookdown;
using Jint.Native;
using Xunit;

namespace GalroZa.Tests
{
    public class BookTests
    {
        /// <summary>
        /// A skipped place becomes 零 (105, 1005); ten after a hundred is 一十 (110); five digits give
        /// an empty string.
        /// </summary>
        [Theory]
        [InlineData("7", "七")]
        [InlineData("10", "十")]
        [InlineData("15", "十五")]
        [InlineData("20", "二十")]
        [InlineData("105", "一百零五")]
        [InlineData("110", "一百一十")]
        [InlineData("125", "一百二十五")]
        [InlineData("1005", "一千零五")]
        [InlineData("1010", "一千零一十")]
        [InlineData("1200", "一千二百")]
        [InlineData("1234", "一千二百三十四")]
        [InlineData("12345", "")]
        public void Numerals_AreChineseChapterNumbers(string digits, string expected)
        {
            Assert.Equal(expected, AlaboHanyuNumberUtil.NumToChinese(digits));
        }

        [Fact]
        public void PaddedNumerals_ReadAsTheNumber()
        {
            Assert.Equal("0125", AlaboHanyuNumberUtil.FixNum(4, 125));
            Assert.Equal("一百二十五", AlaboHanyuNumberUtil.NumToChinese_1_2(AlaboHanyuNumberUtil.FixNum(4, 125)));
            // A leading zero is dropped: "05" reads as 五.
            Assert.Equal("五", AlaboHanyuNumberUtil.NumToChinese_1_2("05"));
            // Only ASCII digits count; a full-width digit gives an empty string.
            Assert.Equal("", AlaboHanyuNumberUtil.NumToChinese_1_1("５"));
        }

        /// <summary>
        /// Relative links resolve against the book URL as a folder, unless its last segment is an
        /// index.htm or index.html page.
        /// </summary>
        [Theory]
        [InlineData("https://a.example/book/1", "https://b.example/c.html", "https://b.example/c.html")]
        [InlineData("https://a.example/book/1", "//b.example/c.html", "https://b.example/c.html")]
        [InlineData("https://a.example/book/1", "/c/2.html", "https://a.example/c/2.html")]
        [InlineData("https://a.example/book/1", "2.html", "https://a.example/book/1/2.html")]
        [InlineData("https://a.example/book/index.htm", "2.html", "https://a.example/book/2.html")]
        [InlineData("https://a.example/book/index.html", "2.html", "https://a.example/book/2.html")]
        public void ChapterLinks_AreMadeAbsolute(string bookUrl, string chapterUrl, string expected)
        {
            Assert.Equal(expected, BookdownUtil.GetRealUrl(bookUrl, chapterUrl));
        }

        [Fact]
        public void Scripts_AreCalledByName()
        {
            DalvitixScriptEngine.Init();
            DalvitixScriptEngine.GetDefault().Execute("function add(a, b) { return a + b; } function half(s) { return s / 2; }");

            Assert.Equal(5, DalvitixScriptEngine.CallFuncSync("add", 2, 3).AsInt());
            Assert.Equal(1.5m, DalvitixScriptEngine.CallFuncSync("half", new JsString("3")).AsDecimal());
            // "x" / 2 is NaN in the script, so AsInt falls back to its default -1.
            Assert.Equal(-1, DalvitixScriptEngine.CallFuncSync("half", new JsString("x")).AsInt(-1));
            Assert.Equal(7L, JsValue.Undefined.AsLong(7));
            // A malformed URL gives StatusCode -1 rather than a thrown script error.
            Assert.Equal(-1, DalvitixScriptEngine.GetDefault().Evaluate("JavaScriptInterface.HttpFetch('GET', 'no url', '', '', null).StatusCode").AsInt());
        }
    }
}
