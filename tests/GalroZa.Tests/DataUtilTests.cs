using dalvitix.utils;
using Xunit;

namespace GalroZa.Tests
{
    public class DataUtilTests
    {
        [Theory]
        [InlineData("http://h/", "/a", "http://h/a")]
        [InlineData("http://h/", "a", "http://h/a")]
        [InlineData("http://h", "/a", "http://h/a")]
        [InlineData("http://h", "a", "http://h/a")]
        public void CompineUrl_JoinsWithOneSlash(string left, string right, string expected)
        {
            Assert.Equal(expected, DataUtil.compineUrl(left, right));
        }
    }
}
