using System;
using System.IO;
using System.Text;
using dalvitix.utils;
using Xunit;

namespace GalroZa.Tests
{
    public class DataUtilTests
    {
        /// <summary>
        /// Exactly one slash joins the parts, whether either side brings its own.
        /// </summary>
        [Theory]
        [InlineData("http://h/", "/a", "http://h/a")]
        [InlineData("http://h/", "a", "http://h/a")]
        [InlineData("http://h", "/a", "http://h/a")]
        [InlineData("http://h", "a", "http://h/a")]
        public void CompineUrl_JoinsWithOneSlash(string left, string right, string expected)
        {
            Assert.Equal(expected, DataUtil.compineUrl(left, right));
        }

        /// <summary>
        /// The host keeps a port and drops the scheme and path.
        /// </summary>
        [Theory]
        [InlineData("https://a.example/b/c", "a.example")]
        [InlineData("https://a.example", "a.example")]
        [InlineData("ws://a.example:81", "a.example:81")]
        public void UrlHost_IsFoundWithOrWithoutAPath(string url, string expected)
        {
            Assert.Equal(expected, DataUtil.getUrlHost(url));
        }

        [Fact]
        public void SelfEncrypt_RestoresAnyText()
        {
            string text = "章节 ok";
            Assert.Equal(text, CryptoUtil.Self_Decrypt(CryptoUtil.Self_Encrypt(text, 0x5A), 0x5A));
        }

        [Fact]
        public void NowInSeconds_IsAUnixTime()
        {
            // Allows five seconds of slack between the two clock reads; both are Unix seconds.
            Assert.InRange(DateTimeUtil.GetNowTime_WithSecondsUnit(), DateTimeUtil.GetNowToUnixTimeSeconds() - 5, DateTimeUtil.GetNowToUnixTimeSeconds());
        }

        [Fact]
        public void FileEncoding_KnowsUtf16ByItsMark()
        {
            // GetTempFileName creates the file, so the finally block always has one to delete.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "中文", Encoding.Unicode);
                Assert.Equal(Encoding.Unicode, FileEncoderCheckUtil.GetType(path));
                File.WriteAllText(path, "中文", Encoding.BigEndianUnicode);
                Assert.Equal(Encoding.BigEndianUnicode, FileEncoderCheckUtil.GetType(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
