using dalvitix.utils;
using Xunit;

namespace GalroZa.Tests
{
    public class HotKeyTests
    {
        /// <summary>
        /// Exactly two of the four modifiers make a valid hot key; one, three or none fail. An
        /// empty tip must go with validity and a non-empty tip with refusal.
        /// </summary>
        [Theory]
        [InlineData(true, true, false, false, true)]
        [InlineData(true, false, false, false, false)]
        [InlineData(true, true, true, false, false)]
        [InlineData(false, false, false, false, false)]
        public void IsValid_NeedsExactlyTwoModifiers(bool ctrl, bool alt, bool shift, bool win, bool valid)
        {
            var model = new HotKeyModel { IsSelectCtrl = ctrl, IsSelectAlt = alt, IsSelectShift = shift, IsSelectWin = win, SelectKey = (EKey)70 };

            Assert.Equal(valid, model.IsValid(out string tip));
            Assert.Equal(valid, tip == "");
        }

        [Fact]
        public void ToStringAndUniqueDesc_NameModifiersThenKey()
        {
            var model = new HotKeyModel { IsSelectCtrl = true, IsSelectAlt = true, SelectKey = (EKey)70 };

            Assert.Equal("Ctrl + Alt + F", model.ToString());
            Assert.Equal("CTRLALTF", model.ToUniqueDesc());
            Assert.Equal("Shift + D1", new HotKeyModel { IsSelectShift = true, SelectKey = (EKey)49 }.ToString());
            Assert.Equal("Win + F5", new HotKeyModel { IsSelectWin = true, SelectKey = (EKey)116 }.ToString());
        }
    }
}
