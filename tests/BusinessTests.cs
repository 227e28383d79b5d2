using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Business;
using Xunit;
using static Tests.Stand;

namespace Tests
{
    /// <summary>The Business layer's jobs against the ad-platform stand-in.</summary>
    public class BusinessTests
    {
        /// <summary>
        /// Handed to every Business call in a test; it is fresh for each test because xUnit makes a
        /// new instance per test.
        /// </summary>
        CookieContainer cookie = new CookieContainer();
        SyncClass sync = new SyncClass();

        [Fact]
        public void Pic_ReturnsTheCaptchaImage()
        {
            using (Image image = Image.FromStream(new LoginBLL().Pic()))
            {
                Assert.Equal(60, image.Width);
            }
        }

        [Fact]
        public void SyncWordinfo_FillsEmptyShowsAndBids_AsTheJsonPathDoes()
        {
            // Plan 101 yields keywords 301 to 303; 302's shows come back as 0 and the bids keep
            // two decimals.
            DataTable words = sync.SyncWordinfo(UserId, new ArrayList { "101" }, Token, cookie, NewDb());
            Assert.Equal("301,302,303", Column(words, "winfoid"));
            Assert.Equal("120,0,30", Column(words, "shows"));
            Assert.Equal("1.50,1.20,3.00", Column(words, "bid"));

            // The JSON route fetches plans 101 and 102 one at a time and
            // SyncWordInfoProcessingJson merges them, so after storing and reading back, 102's
            // keyword 304 follows with 45 shows and a 0.90 bid.
            DataTable fromJson = sync.SyncWordInfoProcessingJson(new ArrayList { sync.SyncWordInfoJson(UserId, "101", Token, cookie), sync.SyncWordInfoJson(UserId, "102", Token, cookie) });
            string user_db = NewDb();
            new WordBLL().AddData(fromJson, user_db);
            DataTable stored = new WordBLL().SelecteData(user_db);
            Assert.Equal("301,302,303,304", Column(stored, "winfoid"));
            Assert.Equal("120,0,30,45", Column(stored, "shows"));
            Assert.Equal("1.50,1.20,3.00,0.90", Column(stored, "bid"));
        }

        [Fact]
        public void SyncUserAcct_GivesBalanceAndTodaysSpend()
        {
            Assert.Equal(new ArrayList { "1520.50", "86.20" }, sync.SyncUserAcct(UserId, Token, cookie));
        }

        [Fact]
        public void SyncSearchPrice_FeedsTheWordstats()
        {
            string user_db = SyncedDb();
            DataTable stats = sync.SyncSearchPrice(UserId, PlanIds, Token, cookie);
            // One row per keyword, in the same order as the stored keywords; only 303 has wordstat
            // 1.
            Assert.Equal("0,0,1,0", Column(stats, "wordstat"));
            stats.Rows[0]["wordstat"] = 2;
            // Updata_wordsta writes each row's wordstat by keyword, so changing row 0 to 2 changes
            // 301 alone, which Sele_wordstat with 2 then finds.
            new LowpriceBLL().Updata_wordsta(stats, user_db);
            Assert.Equal("301", Column(new SetinfoBLL().Sele_wordstat(user_db, 2), "winfoid"));
            Assert.Equal("2,0,1,0", Column(new WordBLL().SelecteData(user_db), "wordstat"));
        }

        [Fact]
        public void MonitorFolders_AndTheirKeywords_AreSynced()
        {
            string user_db = NewDb();
            SyncMonitorFolderIDBLL folders = new SyncMonitorFolderIDBLL();
            folders.AddData(UserId, Token, cookie, user_db);
            Assert.Equal("重点词,观察词", Column(folders.SelecteData(user_db), "foldername"));

            SyncMonitorFolderItemBLL items = new SyncMonitorFolderItemBLL();
            // Items of folders 501 and 502 go in together, but Sele_folderid still tells them
            // apart: 502 gives only 304.
            items.AddData(UserId, Token, user_db, cookie, new ArrayList { "501", "502" });
            Assert.Equal("301,303,304", Column(items.SelecteData(user_db), "winfoid"));
            Assert.Equal("304", Column(items.Sele_folderid(user_db, "502"), "winfoid"));
            // DelData clears every item, not just one folder's.
            items.DelData(user_db);
            Assert.Equal(0, items.SelecteData(user_db).Rows.Count);
        }

        [Fact]
        public void KeywordIdeas_AreStoredForAQuery_WithTheirRanks()
        {
            string user_db = NewDb();
            SearchkeywordBLL ideas = new SearchkeywordBLL();
            // Ideas for 玫瑰 are fetched and stored; Update_rank then matches by wordsname, so only
            // 玫瑰快递 gets rank 2 and the others keep 0.
            ideas.AddData(user_db, UserId, Token, "玫瑰", cookie);
            Assert.Equal("玫瑰价格,玫瑰快递,玫瑰网上订购", Column(ideas.Selecte_wordsname(user_db), "wordsname"));
            ideas.Update_rank(2, "玫瑰快递", user_db);
            Assert.Equal("0,2,0", Column(ideas.SelecteData(user_db), "rank"));
            ideas.DelData(user_db);
            Assert.Equal(0, ideas.SelecteData(user_db).Rows.Count);
        }

        [Fact]
        public void CommitPrice_MovesTheRank_OnThePreviewAndSearchPages()
        {
            SearchKeyword search = new SearchKeyword();
            ChangePrice change = new ChangePrice();
            // The finally puts 301 back at its synced bid of 1.50 even when an assert fails, since
            // the searches' ranks follow the committed price and other tests read them.
            try
            {
                // The rank is the second item of the result; before the change the two argument
                // pairs give 0 and 1, and raising 301 to 2.20 makes the first give 2.
                Assert.Equal(0, search.BackSearch(1, 0, "鲜花", UserId, Token, Domain, cookie)[1]);
                Assert.Equal(1, search.BackSearch(1, 1, "鲜花", UserId, Token, Domain, cookie)[1]);
                Assert.True(change.CommitPrice("301", UserId, Token, "2.20", cookie));
                Assert.Equal(2, search.BackSearch(1, 0, "鲜花", UserId, Token, Domain, cookie)[1]);
                Assert.Equal(2, search.FrontSearch(0, 0, "鲜花", Domain)[1]);
                Assert.Equal(0, search.FrontSearch(1, 1, "鲜花", Domain)[1]);
                Assert.Equal(new ArrayList { "notusebrowse", 2, 3 }, search.AllFrontSearch(1, 0, "鲜花", Domain));
                Assert.Equal(new ArrayList { "notusebrowse", 0, 0 }, search.AllFrontSearch(1, 1, "鲜花", Domain));
            }
            finally
            {
                change.CommitPrice("301", UserId, Token, "1.50", cookie);
            }
            // These run after the restore, so they check only that the domains appear on the
            // pages, not a rank.
            Assert.Contains("www.huadian-a.com", search.onlyFrontSearch("鲜花"));
            Assert.Contains(Domain, search.onlyBackSearch("婚庆花艺", UserId, Token, Domain, cookie));
        }

        [Fact]
        public void CommitPrice_IsFalseForAnUnknownKeyword_OrAnExpiredSession()
        {
            Assert.False(new ChangePrice().CommitPrice("999", UserId, Token, "1.00", cookie));
            Assert.False(new ChangePrice().CommitPrice("301", "630153", Token, "1.00", cookie));
        }

        [Fact]
        public void ReportCentre_RefusesTheLicence_AndTakesTheChangeLog()
        {
            Assert.Null(sync.SyncUserinfo("630152", cookie));
            sync.SyncChanginfo("630152", "3", "2026-12-18 10:00", "10:00", "1", cookie);
            Assert.Equal("630152@3@2026-12-18 10:00@10:00@1", Server.Changes.Last());
            // moblieBak reads the status: "1" gives false and "0" gives true.
            Assert.False(sync.moblieBak("{\"status\":\"1\",\"errmsg\":\"\",\"data\":\"\"}"));
            Assert.True(sync.moblieBak("{\"status\":\"0\",\"errmsg\":\"\",\"data\":\"\"}"));
        }

        [Fact]
        public void Isleft_ReadsTheDigitAtPosition30()
        {
            SearchKeyword search = new SearchKeyword();
            // Index 30 is the 31st char: thirty x's put the 5 there and it counts; with
            // twenty-nine the 5 sits at index 29 and index 30 holds 'x'.
            Assert.True(search.isleft(new string('x', 30) + "5"));
            Assert.False(search.isleft(new string('x', 29) + "5x"));
        }

        [Fact]
        public void CheckControl_KeepsParentsAndChildrenInStep()
        {
            TreeView tree = new TreeView { CheckBoxes = true };
            TreeNode plan = tree.Nodes.Add("plan");
            TreeNode unit = plan.Nodes.Add("unit1");
            TreeNode other = plan.Nodes.Add("unit2");
            TreeNode word1 = unit.Nodes.Add("word1");
            TreeNode word2 = unit.Nodes.Add("word2");
            // Checking one word checks its unit and plan upward; they stay checked while either
            // word is, drop when the last one is unchecked, and checking the plan reaches every
            // node below it.
            Check(word1, true);
            Assert.True(unit.Checked && plan.Checked);
            Check(word2, true);
            Check(word1, false);
            Assert.True(unit.Checked && plan.Checked);
            Check(word2, false);
            Assert.False(unit.Checked || plan.Checked);
            Check(plan, true);
            Assert.True(unit.Checked && other.Checked && word1.Checked && word2.Checked);
        }

        static void Check(TreeNode node, bool check)
        {
            // The tree has no handler attached, so CheckControl is called after each change with
            // the node and a ByMouse action.
            node.Checked = check;
            TreeViewCheck.CheckControl(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        [Fact]
        public void SortingLists_DealTheIdsOverThreeListsInTurn_AfterClearingThem()
        {
            ChangePriceBLL change = new ChangePriceBLL();
            ArrayList ids = new ArrayList { "1", "2", "3", "4", "5" };
            change.ChangepriceList1.Add("old");
            change.ChangepriceSortingList(ids, 3);
            // The lists are cleared first, so "old" is gone; then the ids are dealt in turn
            // starting at list 2: 1 to list 2, 2 to list 3, 3 to list 1, 4 to list 2, 5 to list 3.
            Assert.Equal(new ArrayList { "3" }, change.ChangepriceList1);
            Assert.Equal(new ArrayList { "1", "4" }, change.ChangepriceList2);
            Assert.Equal(new ArrayList { "2", "5" }, change.ChangepriceList3);
            change.autoTimerChangepriceList1.Add("old");
            // The auto-timer lists are cleared and dealt the same way.
            change.AutoTimerChangepriceSortingList(ids, 3);
            Assert.Equal(new ArrayList { "3" }, change.autoTimerChangepriceList1);
            Assert.Equal(new ArrayList { "1", "4" }, change.autoTimerChangepriceList2);
            Assert.Equal(new ArrayList { "2", "5" }, change.autoTimerChangepriceList3);
        }

        [Fact]
        public void ShowInfo_ShowsANotice_AndCloseInfoClosesIt()
        {
            GolabMember.ShowInfo("同步中");
            // ShowInfo may return before the notice is open, so OpenAlert polls for it; the
            // notice's first control carries the text.
            FrmAlert alert = OpenAlert();
            Assert.NotNull(alert);
            Assert.Equal("同步中", alert.Controls[0].Text);
            // well before the notice closes itself, 2000 ms after it showed
            GolabMember.CloseInfo();
            // This waits up to 10 × 50 ms = 500 ms, far inside the 2000 ms self-close, so a
            // disposed form here is CloseInfo's doing.
            for (int i = 0; i < 10 && !alert.IsDisposed; i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(alert.IsDisposed);
        }

        /// <summary>The notice that is open, waited for up to 5 s.</summary>
        static FrmAlert OpenAlert()
        {
            FrmAlert alert = null;
            // Gives null if no notice opens in time, which the callers' Assert.NotNull then
            // reports.
            for (int i = 0; i < 100 && alert == null; i++)
            {
                Thread.Sleep(50);
                alert = Application.OpenForms.OfType<FrmAlert>().FirstOrDefault();
            }
            return alert;
        }

        [Fact]
        public void PostData_ShowsTheNoticeAndRetries_UntilTheServerAnswers()
        {
            // Port 0 lets the system pick a free port, which is read and then released, so nothing
            // listens there and PostData's first tries fail.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string url = "http://127.0.0.1:" + port + "/www.report-center.example/hd/index.php/odsuserchangeinfo/callback";
            // PostData does not return until it gets an answer, so it runs on a pool thread while
            // the test checks for the notice and starts the server.
            Task<ArrayList> post = Task.Run(() => new HttpClass().PostData("content=retried", url, cookie));
            Assert.NotNull(OpenAlert());
            AdPlatform.AdServer server = new AdPlatform.AdServer(port, AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            try
            {
                // This waits up to 20 s for a retry to land; the second item of PostData's list is
                // the reply body, and the server records the content value exactly once.
                Assert.True(post.Wait(20000));
                Assert.Equal("{\"status\":\"1\"}", post.Result[1]);
                Assert.Equal("retried", server.Changes.Single());
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
