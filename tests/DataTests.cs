/*
 * Checks the DataAccess code through the Business classes that call it: each test takes a database
 * path from SyncedDb, whose rows hold plans 101 and 102 and keywords 301 to 304, or from NewDb. It
 * writes with one class and reads back with another. Most checks land in the keyword settings rows
 * that SetinfoBLL reads, where bid limits, floor prices, schemes, ranks, states and change times
 * are kept.
 */
using System.Collections;
using System.Data;
using System.IO;
using Business;
using Xunit;
using static Tests.Stand;

namespace Tests
{
    /// <summary>The DataAccess part, through the Business classes that call it.</summary>
    public class DataTests
    {
        [Fact]
        public void SyncedRows_AreStoredReadBackAndCleared()
        {
            string user_db = SyncedDb();
            PlanBLL plans = new PlanBLL();
            Assert.Equal("101,102", Column(plans.SelecteData(user_db), "planid"));
            Assert.Equal("鲜花速递,婚庆花艺,办公绿植", Column(new UnitBLL().SelecteData(user_db), "unitname"));
            Assert.Equal(4, new WordBLL().SelecteData(user_db).Rows.Count);
            // Deleting plans touches only the plan table: the three units stay.
            plans.DelData(user_db);
            Assert.Equal(0, plans.SelecteData(user_db).Rows.Count);
            Assert.Equal(3, new UnitBLL().SelecteData(user_db).Rows.Count);
        }

        [Fact]
        public void BidSettings_AreBuiltFromKeywords_AndOnlyTheLatestAreNew()
        {
            string user_db = SyncedDb();
            SetinfoBLL setinfo = new SetinfoBLL();
            // A synced database already has settings for all four keywords, and all four count as
            // new.
            Assert.Equal("301,302,303,304", Column(setinfo.SelecteData_new(user_db), "winfoid"));
            // Sele_word matches 鲜花 and 鲜花快递 (301, 302) but not the other two, giving their 1.50
            // and 1.20 bids as the price.
            Assert.Equal("1.5,1.2", Column(setinfo.Sele_word(user_db, "鲜花"), "price"));

            // Clone copies only the columns, so the added row must give all twelve values in the
            // keyword table's column order, here for keyword 305, 绿萝.
            DataTable word = new WordBLL().SelecteData(user_db).Clone();
            word.Rows.Add("0", "13", "0", "203", "102", "305", "0", "0", "绿萝", "0.5", "0.8", "405");
            new WordBLL().AddData(word, user_db);
            // AddData builds settings only for keywords that have none: the count goes from 4 to
            // 5, and SelecteData_new now gives 305 alone.
            setinfo.AddData(user_db);
            Assert.Equal("305", Column(setinfo.SelecteData_new(user_db), "winfoid"));
            Assert.Equal(5, setinfo.SelecteData(user_db).Rows.Count);
            setinfo.DelData(user_db);
            Assert.Equal(0, setinfo.SelecteData(user_db).Rows.Count);
        }

        [Fact]
        public void BidSettings_Filters()
        {
            string user_db = SyncedDb();
            SetinfoBLL setinfo = new SetinfoBLL();
            // Update_true marks 301 and 303; Sele_Stat with 0 gives the unmarked rest, and
            // Update_false unmarks 303 again.
            setinfo.Update_true(new ArrayList { "301", "303" }, user_db);
            Assert.Equal("301,303", Column(setinfo.SelecteData_True(user_db), "winfoid"));
            Assert.Equal("302,304", Column(setinfo.Sele_Stat(user_db, 0), "winfoid"));
            setinfo.Update_false(new ArrayList { "303" }, user_db);
            Assert.Equal("301", Column(setinfo.SelecteData_True(user_db), "winfoid"));
            // The synced wordstat, where only 303 has 1, is kept apart from the mark.
            Assert.Equal("303", Column(setinfo.Sele_wordstat(user_db, 1), "winfoid"));
            // Both ends are inclusive: 301's 1.5 is taken with 302's 1.2, while 303 at 3.0 and 304
            // at 0.9 fall outside.
            Assert.Equal("301,302", Column(setinfo.Sele_Price(user_db, 1.0, 1.5), "winfoid"));
            Assert.Equal("301,303,304", Column(setinfo.SelnwinfoId(user_db, new ArrayList { "301", "303", "304" }), "winfoid"));
            Assert.Equal("鲜花,鲜花快递,婚庆花艺,办公绿植", Column(setinfo.selectWordName(user_db), "showword"));
            Assert.Equal("301,302", Column(setinfo.SelecteData_Unit("201", user_db), "winfoid"));
        }

        [Fact]
        public void Search_TakesTheFiltersTogether_AndAnEmptyFilterTakesAll()
        {
            string user_db = SyncedDb();
            SetinfoBLL setinfo = new SetinfoBLL();
            setinfo.Update_true(new ArrayList { "302" }, user_db);
            // Empty strings turn a filter off, so all four keywords come back.
            Assert.Equal(4, setinfo.Sele_Search(user_db, "", "", "", 0, 100).Rows.Count);
            Assert.Equal("301,302", Column(setinfo.Sele_Search(user_db, "鲜花", "", "", 0, 100), "winfoid"));
            // The second argument filters wordstat and the third the mark: 302 is the one 鲜花
            // keyword with wordstat 0 that Update_true marked.
            Assert.Equal("302", Column(setinfo.Sele_Search(user_db, "鲜花", "0", "1", 0, 100), "winfoid"));
            Assert.Equal("303", Column(setinfo.Sele_Search(user_db, "", "1", "", 0, 100), "winfoid"));
            // 304 is the only unmarked keyword priced within 0 to 1.0, at 0.9.
            Assert.Equal("304", Column(setinfo.Sele_Search(user_db, "", "", "0", 0, 1.0), "winfoid"));
        }

        [Fact]
        public void TreeUpdate_SetsTheKeywordsUnderTheUnits_OrUnderTheSchemes()
        {
            string user_db = SyncedDb();
            SetinfoBLL setinfo = new SetinfoBLL();
            // AddData returns the new scheme's id, and parent "0" puts the scheme at the top.
            string scheme = new GroupinfoBLL().AddData("重点", user_db, "0");
            // The unit and the single keyword together bring 303 and 304 into the scheme, and both
            // readers agree.
            setinfo.update_tree(scheme, new ArrayList { "202" }, user_db);
            setinfo.Update_groupid("304", scheme, user_db, false);
            Assert.Equal("303,304", Column(setinfo.SelecteData_Group(int.Parse(scheme), user_db), "winfoid"));
            Assert.Equal("303,304", Column(setinfo.Request_winfoid(scheme, user_db), "winfoid"));

            // The first call reaches only unit 201's keywords, so 303 and 304 keep maxprice 0. The
            // second, given the scheme id, sets 6 on them. maxprice follows the second number (4,
            // then 6) and willleft the fourth (1, then 2).
            setinfo.treeUpdate(new ArrayList { "201" }, user_db, 0.5, 4, 0.1, 1, 3, 0, 1);
            Assert.Equal("4,4,0,0", Column(setinfo.SelecteData(user_db), "maxprice"));
            setinfo.treeUpdate(new ArrayList { scheme }, user_db, 0.5, 6, 0.1, 2, 4, 1, 1);
            Assert.Equal("4,4,6,6", Column(setinfo.SelecteData(user_db), "maxprice"));
            Assert.Equal("1,1,2,2", Column(setinfo.SelecteData(user_db), "willleft"));

            // Update_Set gives 301 maxprice 9. Updata_gid "0" takes 304 out of the scheme and
            // Update_groupid with true brings in unit 201, so Selecte_group lists 301 to 303.
            // Selecte_auto gives the two marked rows, with 301's 9 and 302's 4.
            setinfo.Update_Set(new ArrayList { "301" }, user_db, 9, 0.2, 1, 2);
            setinfo.Update_true(new ArrayList { "301", "302" }, user_db);
            setinfo.Updata_gid("0", new ArrayList { "304" }, user_db);
            setinfo.Update_groupid("201", scheme, user_db, true);
            Assert.Equal("301,302,303", Column(setinfo.Selecte_group(user_db), "winfoid"));
            Assert.Equal("9,4", Column(setinfo.Selecte_auto(user_db), "maxprice"));
        }

        [Fact]
        public void AutoList_AddsOrReplaces()
        {
            string user_db = SyncedDb();
            SetinfoBLL setinfo = new SetinfoBLL();
            // With false each call adds to the list; with true the list is replaced, leaving 303
            // alone.
            setinfo.AddAtuo_winofId(user_db, new ArrayList { "301" }, false);
            setinfo.AddAtuo_winofId(user_db, new ArrayList { "302" }, false);
            Assert.Equal("301,302", Column(setinfo.SelectAtuo(user_db), "winfoid"));
            setinfo.AddAtuo_winofId(user_db, new ArrayList { "303" }, true);
            Assert.Equal("303", Column(setinfo.SelectAtuo(user_db), "winfoid"));
            setinfo.update_Percentage(user_db, new ArrayList { "303" }, "20");
            // The percentage comes back as the string it was given.
            Assert.Equal("20", setinfo.SelectAtuo(user_db).Rows[0]["percentage"]);
        }

        [Fact]
        public void Schemes_AreAddedRenamedCopiedAndDeletedWithTheirChildren()
        {
            string user_db = NewDb();
            GroupinfoBLL groups = new GroupinfoBLL();
            // Each AddData returns the new id, so 玫瑰 can be made a child of 鲜花.
            string top = groups.AddData("鲜花", user_db, "0");
            string child = groups.AddData("玫瑰", user_db, top);
            string other = groups.AddData("绿植", user_db, "0");
            groups.update(child, "百合", user_db);
            Assert.Equal("鲜花,百合,绿植", Column(groups.Selecte(user_db), "gname"));

            // The ids go in as one comma-joined string.
            Assert.Equal("鲜花,百合", Column(groups.Selecte_Copy(user_db, top + "," + child), "gname"));
            // CopyAdd takes no ids, yet it copies the two schemes Selecte_Copy just returned and
            // adds them after the others. The copied child points at the copied parent's new id,
            // not the old one.
            groups.CopyAdd(user_db);
            DataTable all = groups.Selecte(user_db);
            Assert.Equal("鲜花,百合,绿植,鲜花,百合", Column(all, "gname"));
            Assert.Equal(all.Rows[3]["id"].ToString(), all.Rows[4]["parentId"].ToString());

            // Deleting 鲜花 also removes its child 百合, while the copies stay.
            groups.DelData(top, user_db);
            Assert.Equal("绿植,鲜花,百合", Column(groups.Selecte(user_db), "gname"));
            groups.DelAllData(user_db);
            Assert.Equal(0, groups.Selecte(user_db).Rows.Count);
        }

        [Fact]
        public void ChangePriceBookkeeping()
        {
            string user_db = SyncedDb();
            ChangePriceBLL change = new ChangePriceBLL();
            // Update_Price sets rank then price; UpdatePercentFlag and UpdateFlag also stamp the
            // change time, the first with an up-percent too; Update_Rank and OnlyUpdate_Price set
            // one column each.
            change.Update_Price(user_db, "301", 2, 1.8);
            change.UpdatePercentFlag(user_db, 3, 1.9, "2026-12-18 10:00", 5, "302");
            change.UpdateFlag(user_db, 4, 2.1, "2026-12-18 11:00", "303");
            change.Update_Rank(user_db, "304", 6);
            change.OnlyUpdate_Price(user_db, "304", 0.95);
            change.Updata_WordinfoPrice(user_db, "301", 1.8);
            DataTable row = change.Selecte_winfoid(user_db, "302");
            Assert.Equal("3 1.9 2026-12-18 10:00 5", row.Rows[0]["rank"] + " " + row.Rows[0]["price"] + " " + row.Rows[0]["changedate"] + " " + row.Rows[0]["uppercent"]);
            DataTable set = new SetinfoBLL().SelecteData(user_db);
            Assert.Equal("2,3,4,6", Column(set, "rank"));
            Assert.Equal("1.8,1.9,2.1,0.95", Column(set, "price"));
            Assert.Equal("1.8", Column(new WordBLL().SelecteData(user_db), "bid").Split(',')[0]);

            // AllUpdateSate sets every row to 1, then UpdateState sets 303 alone to 0.
            change.AllUpdateSate(user_db, 1);
            change.UpdateState(user_db, "303", 0);
            Assert.Equal("1,1,0,1", Column(new SetinfoBLL().SelecteData(user_db), "state"));
        }

        [Fact]
        public void CodeTables_AndSwitchingAnOperation()
        {
            string user_db = NewDb();
            CodetableBLL codes = new CodetableBLL();
            // A new database already holds both operations, with 降速改价 in the first row; switching
            // one on leaves the other as it was.
            codes.updata_true("降速改价", user_db);
            Assert.Equal("1,0", Column(codes.SelOperation(user_db), "enabled"));
            codes.updata_false("降速改价", user_db);
            codes.updata_true("固定时间改价", user_db);
            Assert.Equal("0,1", Column(codes.SelOperation(user_db), "enabled"));
        }

        [Fact]
        public void FloorPrices_FromChatRecords_AndRestoringTheEarlierDatabase()
        {
            string user_db = SyncedDb();
            string earlier = NewDb();
            // File.Copy without overwrite throws if the target exists, so NewDb's path has no file
            // yet; the copy keeps the synced state from before any floor price.
            File.Copy(user_db, earlier);
            LowpriceBLL low = new LowpriceBLL();
            low.AddData(new object[] { "鲜花", 1.0 }, user_db);
            low.AddData(new object[] { "鲜花快递", 2.0 }, user_db);
            low.AddData(new object[] { "办公绿植", 0.6 }, user_db);
            // A name that matches no keyword is still stored, making four rows, but
            // Selecte_winfoid finds keywords only for the three names that match.
            low.AddData(new object[] { "不存在", 9.0 }, user_db);
            Assert.Equal(4, low.SelecteData(user_db).Rows.Count);
            Assert.Equal("301,302,304", Column(low.Selecte_winfoid(user_db), "winfoid"));
            DataTable floor = low.Selecte_planid(user_db);
            Assert.Equal("101,102", Column(floor, "planid"));
            // Plan 101's 1.5 equals the mean of 鲜花's 1.0 and 鲜花快递's 2.0; plan 102 has only 办公绿植's
            // 0.6.
            Assert.Equal("1.5,0.6", Column(floor, "lowprice"));

            low.Updata_lowprice(user_db, 1.5, "301,302");
            // Updata_lowprice sets lowprice alone; Updata_startingprice sets both lowprice and
            // minprice, as 304's 0.6 in each column shows.
            low.Updata_startingprice(user_db, "0.6", "304");
            DataTable set = new SetinfoBLL().SelecteData(user_db);
            Assert.Equal("1.5,1.5,0,0.6", Column(set, "lowprice"));
            Assert.Equal("0,0,0,0.6", Column(set, "minprice"));
            low.DelData(user_db);
            Assert.Equal(0, low.SelecteData(user_db).Rows.Count);

            new SetinfoBLL().DelData(user_db);
            // After DelData emptied the settings, Updata_back takes their rows from the earlier
            // copy, bringing all four back.
            low.Updata_back(user_db, earlier);
            Assert.Equal(4, new SetinfoBLL().SelecteData(user_db).Rows.Count);
        }
    }
}
