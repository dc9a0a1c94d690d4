using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GalroZa.Tests
{
    /// <summary>
    /// The stock store on a temporary database.
    /// </summary>
    public class StockStoreTests : IDisposable
    {
        private readonly string dir = Directory.CreateTempSubdirectory("galroza-stock").FullName;
        private readonly SQLiteHelper helper;

        public StockStoreTests()
        {
            helper = new SQLiteHelper(Path.Combine(dir, "data.db"));
            // a above b above c above d (ShowSeqNum descending).
            long seq = SQLiteHelper.getNewSeqNum();
            foreach (string id in new[] { "a", "b", "c", "d" })
            {
                helper.StockTable_AddIfNotExist(new StockTable { Id = id, StockTitle = id, QuoteID = "sh" + id, ShowSeqNum = seq-- });
            }
        }

        public void Dispose()
        {
            helper.db.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Ids from the highest ShowSeqNum to the lowest, so "abcd" right after setup.
        /// </summary>
        private string Order() => string.Concat(helper.StockTable_GetAll().OrderByDescending(s => s.ShowSeqNum).Select(s => s.Id));

        private StockTable Row(string id) => helper.StockTable_GetAll().Single(s => s.Id == id);

        [Fact]
        public void Stocks_AreOrdered()
        {
            // Moving up one swaps a row with its neighbour above: c passes b, giving acbd.
            helper.StockTable_ToTopMoveOne("c");
            Assert.Equal("acbd", Order());
            helper.StockTable_ToBottomMoveOne("a");
            Assert.Equal("cabd", Order());
            // Moving the top row up or the bottom row down returns false.
            Assert.False(helper.StockTable_ToTopMoveOne("c"));
            Assert.False(helper.StockTable_ToBottomMoveOne("d"));
            helper.StockTable_ToTop("d");
            Assert.Equal("dcab", Order());
            // 40 * 60 * 60 = 144000 below a fresh sequence number places e under b. c then moves
            // beneath e.
            helper.StockTable_AddIfNotExist(new StockTable { Id = "e", StockTitle = "e", QuoteID = "she", ShowSeqNum = SQLiteHelper.getNewSeqNum() - 40 * 60 * 60 });
            helper.StockTable_ToBottom("c");
            Assert.Equal("dabec", Order());
        }

        /// <summary>
        /// Before puts src directly above dst, and after puts it directly below. For example, a
        /// before c turns abcd into bacd, and d after a gives adbc.
        /// </summary>
        [Theory]
        [InlineData("a", "c", true, "bacd")]
        [InlineData("a", "d", true, "bcad")]
        [InlineData("d", "a", true, "dabc")]
        [InlineData("a", "c", false, "bcad")]
        [InlineData("d", "a", false, "adbc")]
        [InlineData("c", "d", false, "abdc")]
        public void InsertBeforeAndAfter_MoveNextToTheTarget(string src, string dst, bool before, string expected)
        {
            StockTable srcRow = Row(src), dstRow = Row(dst);

            Assert.True(before ? helper.StockTable_InsertBefore(srcRow, dstRow) : helper.StockTable_InsertAfter(srcRow, dstRow));

            Assert.Equal(expected, Order());
            // The src object passed in must carry the ShowSeqNum that was stored.
            Assert.Equal(Row(src).ShowSeqNum, srcRow.ShowSeqNum);
        }

        [Fact]
        public void InsertAfter_MovesAmongRowsThatTie()
        {
            StockTable b = Row("b"), c = Row("c");
            // b and c now tie. InsertAfter must still put b under c and leave all four ShowSeqNum
            // values distinct.
            c.ShowSeqNum = b.ShowSeqNum;
            helper.StockTable_AddOrUpdateById(c);

            Assert.True(helper.StockTable_InsertAfter(b, c));

            Assert.Equal("acbd", Order());
            Assert.Equal(4, helper.StockTable_GetAll().Select(s => s.ShowSeqNum).Distinct().Count());
        }

        [Fact]
        public void GroupsAndReminds_AreKept()
        {
            helper.StockGroupTable_AddIfNotExist(new StockGroupTable { StockGroupTitle = "自选", SeqNum = 2 });
            helper.StockGroupTable_AddIfNotExist(new StockGroupTable { StockGroupTitle = "自选", SeqNum = 2 });
            helper.StockGroupTable_Add(new StockGroupTable { StockGroupTitle = "外框", SeqNum = 1, IsOutShowBoxGroup = 1 });
            // Single proves two things: the repeated title was not added again, and the group with
            // IsOutShowBoxGroup = 1 is left out.
            var group = Assert.Single(helper.StockGroupTable_GetAllToShow());
            helper.StockRelateGroupTable_Add_IfNotExist(new StockRelateGroupTable { StockGroupId = group.Id, StockId = "b" });
            helper.Add(new StockRemindTable { StockId = "b", PriceUpIsUse = 1, PriceUpTo = 12.5m });

            Assert.Equal("b", Assert.Single(helper.StockTable_GetAllToShowByStockGroupId(group.Id)).Id);
            Assert.True(helper.Stock_IsInStockGroup("b"));
            var remind = Assert.Single(helper.StockRemindTable_GetAll());
            // The remind gets StockTitle and QuoteID from stock row b.
            Assert.Equal(("b", "shb", 12.5m), (remind.StockTitle, remind.QuoteID, remind.PriceUpTo));
            helper.StockRemindTable_UpdateRemindHis(remind.Id, 1, 1700000000);
            Assert.Equal(1700000000, helper.StockRemindTable_GetAll()[0].LastRemindSecondsAt);

            // Deleting the group must also drop its link to b.
            helper.StockGroupTable_DeleteById(group.Id);
            Assert.False(helper.Stock_IsInStockGroup("b"));
        }

        [Fact]
        public void GroupEditor_AddsAndMovesGroups()
        {
            // HttpManager works on AppContext.gSQLiteHelper, so that is pointed at this test's
            // database.
            AppContext.gSQLiteHelper = helper;
            // The title is escaped so that & stays part of the title instead of splitting the
            // form. The same title sent twice is refused.
            Assert.True(HttpManager.REQUEST_POST_STOCKGROUP_INSERTED("title=" + Uri.EscapeDataString("A&B")));
            Assert.False(HttpManager.REQUEST_POST_STOCKGROUP_INSERTED("title=" + Uri.EscapeDataString("A&B")));
            Assert.True(HttpManager.REQUEST_POST_STOCKGROUP_INSERTED("title=C"));
            Assert.True(HttpManager.REQUEST_POST_STOCKGROUP_INSERTED("title=D"));
            string[] Groups() => helper.StockGroupTable_GetAll().Select(g => g.StockGroupTitle).ToArray();
            int Id(string title) => helper.StockGroupTable_GetAll().Single(g => g.StockGroupTitle == title).Id;
            // Only the contents of the first listing are asserted. The moves below are checked
            // relative to that order.
            string[] start = Groups();
            Assert.Equal(new[] { "A&B", "C", "D" }, start.OrderBy(t => t));

            // BIGGER moves a group one place earlier, and it fails on the first group. SMALLER
            // moves a group one place later, and it fails on the last group.
            Assert.True(HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_BIGGER(Id(start[2]).ToString()));
            Assert.Equal(new[] { start[0], start[2], start[1] }, Groups());
            Assert.False(HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_BIGGER(Id(start[0]).ToString()));
            Assert.True(HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_SMALLER(Id(start[0]).ToString()));
            Assert.Equal(new[] { start[2], start[0], start[1] }, Groups());
            Assert.False(HttpManager.REQUEST_POST_STOCKGROUP_SEQNUM_SMALLER(Id(start[1]).ToString()));
        }
    }

    /// <summary>
    /// The column settings of the quote list.
    /// </summary>
    public class StockColumnTests
    {
        [Fact]
        public void Columns_SwapAndResetPositions()
        {
            // Instance is shared, so the reset below also restores the columns for other tests.
            var ui = GlobalData_StockUI.Instance;
            // Swapping exchanges the field numbers: StockTitle_1 and ZuiXinPrice_3 become
            // StockTitle_3 and ZuiXinPrice_1.
            ui.SwitchFieldPosition("StockTitle", "ZuiXinPrice");
            Assert.Equal(("StockTitle_3", "ZuiXinPrice_1"), (ui.FieldDic_KeyFieldNum["StockTitle"], ui.FieldDic_KeyFieldNum["ZuiXinPrice"]));

            ui.ResetFieldPosition();
            Assert.Equal(("StockTitle_1", "ZuiXinPrice_3"), (ui.FieldDic_KeyFieldNum["StockTitle"], ui.FieldDic_KeyFieldNum["ZuiXinPrice"]));
        }

        [Fact]
        public void SortTag_PutsTheArrowOnItsColumnOnly()
        {
            var ui = GlobalData_StockUI.Instance;
            // DESC adds ▼ after the sorted column's title. Other titles carry no arrow.
            TJStockIndex.Instance.SortOrderType = SortOrderType.DESC;
            ui.UpdateSortTagName(ui.GetFieldNumByName("StockCode"));

            Assert.Equal("编号▼", ui.StockCode_Title);
            Assert.Equal("名称", ui.StockTitle_Title);
        }
    }
}
