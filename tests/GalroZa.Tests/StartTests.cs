using System;
using System.IO;
using System.Linq;
using GalroZa.config;
using GalroZa.viewdata;
using Xunit;

namespace GalroZa.Tests
{
    /// <summary>
    /// What App.init and MainWindow keep in the user's data folder.
    /// </summary>
    [Collection("data folder")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own temporary folder, which Dispose deletes recursively.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory("galroza").FullName;

        public StartTests()
        {
            // DataDirPath is static. It is set before any test body, so every load and save in
            // that test uses the temporary folder. The shared collection keeps other tests from
            // changing it meanwhile.
            SystemManager.DataDirPath = dir;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Settings_AreSavedAndLoadedBack()
        {
            SystemManager.LoadSysSettingJsonCofing();
            AppContext.G_SpriteSetting.DiameterSize = 60;
            AppContext.G_HotKeySetting.HideAll = new dalvitix.utils.HotKeyModel { IsSelectCtrl = true, IsSelectAlt = true, SelectKey = (dalvitix.utils.EKey)72 };
            ContextSetting.Instance.HideType = 2;
            WinSizeLocation.Instance.HasValue = true;
            WinSizeLocation.Instance.Width = 900;
            StockRemindNoticeSetting.Instance.StockRemindNoticeWinBackgroundOpacity = 0.4;
            SystemManager.SaveSysSettingJsonCofing();

            // Clearing or changing every value before loading proves that the values come back
            // from the saved files and not from memory.
            AppContext.G_SpriteSetting = null;
            AppContext.G_HotKeySetting = null;
            ContextSetting.Instance.HideType = 1;
            WinSizeLocation.Instance.HasValue = false;
            StockRemindNoticeSetting.Instance.StockRemindNoticeWinBackgroundOpacity = 1;
            SystemManager.LoadSysSettingJsonCofing();

            Assert.Equal(60, AppContext.G_SpriteSetting.DiameterSize);
            Assert.Equal("Ctrl + Alt + H", AppContext.G_HotKeySetting.HideAll.ToString());
            Assert.Equal(2, ContextSetting.Instance.HideType);
            // Loading must make G_ContextSetting the same object as ContextSetting.Instance.
            Assert.Same(ContextSetting.Instance, AppContext.G_ContextSetting);
            Assert.True(WinSizeLocation.Instance.HasValue);
            Assert.Equal(900, WinSizeLocation.Instance.Width);
            Assert.Equal(0.4, StockRemindNoticeSetting.Instance.StockRemindNoticeWinBackgroundOpacity);
        }

        [Fact]
        public void Database_OpensWithItsTables()
        {
            var helper = new SQLiteHelper(Path.Combine(dir, "data.db"));
            // Names starting with sqlite_ are SQLite's internal tables. They are excluded so only
            // the app's five tables are compared.
            var tables = helper.db.Query<TableName>("select name from sqlite_master where type='table' and name not like 'sqlite_%'").Select(t => t.name).ToList();
            // Closed so that Dispose can delete the database file along with the folder.
            helper.db.Close();

            Assert.Equal(new[] { "StockGroupTable", "StockRelateGroupTable", "StockRemindHisTable", "StockRemindTable", "StockTable" }, tables.OrderBy(t => t));
        }

        [Fact]
        public void BookmarksAndHistory_AreSavedAndLoadedBack()
        {
            SystemManager.SaveList("bookmarks.json", new[] { new BookmarkItemDataInfo { title = "t", url = "https://a.example/", createAtSeconds = 1700000000 } });
            SystemManager.SaveList("historys.json", new[] { new HistoryItemDataInfo { title = "h", url = "https://b.example/" } });

            var bookmark = Assert.Single(SystemManager.LoadList<BookmarkItemDataInfo>("bookmarks.json"));
            Assert.Equal(("t", "https://a.example/", 1700000000L), (bookmark.title, bookmark.url, bookmark.createAtSeconds));
            Assert.Equal("https://b.example/", Assert.Single(SystemManager.LoadList<HistoryItemDataInfo>("historys.json")).url);
            // A file that does not exist gives an empty list and not null or an exception.
            Assert.Empty(SystemManager.LoadList<BookmarkItemDataInfo>("missing.json"));
        }

        public class TableName
        {
            public string name { get; set; }
        }
    }
}
