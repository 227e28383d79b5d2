// The caller's part of the Business layer, against the ad-platform stand-in (started first, on the
// port given, 8765 by default): a user database, the sync, the bid settings, one bid change.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using Business;

namespace BusinessExample
{
    static class Program
    {
        static void Main(string[] args)
        {
            AdPlatform.HostRoute.Register(args.Length > 0 ? int.Parse(args[0]) : 8765);
            string user_db = Path.Combine(Path.GetTempPath(), "630152.db");
            // Deleting the file first makes the next SqliteConnect build a fresh database from the
            // schema, so each run starts empty.
            File.Delete(user_db);
            string userid = "630152", token = "token", domain = "www.myshop-flowers.com", keyword = "鲜花";
            CookieContainer cookie = new CookieContainer();

            // Plans and units are synced before keywords, because the keyword sync takes the plan
            // ids read back from the stored plans.
            new PlanBLL().AddData(userid, token, cookie, user_db);
            new UnitBLL().AddData(userid, token, cookie, user_db);
            ArrayList planids = new ArrayList();
            foreach (DataRow plan in new PlanBLL().SelecteData(user_db).Rows)
            {
                planids.Add(plan["planid"]);
            }
            new WordBLL().AddData(new SyncClass().SyncWordinfo(userid, planids, token, cookie, user_db), user_db);
            SetinfoBLL setinfo = new SetinfoBLL();
            // Copies the stored keywords into bid settings, so it must come after the keyword
            // sync.
            setinfo.AddData(user_db);
            Console.WriteLine("plans {0}, units {1}, keywords {2}, bid settings {3}", planids.Count,
                new UnitBLL().SelecteData(user_db).Rows.Count, new WordBLL().SelecteData(user_db).Rows.Count, setinfo.SelecteData(user_db).Rows.Count);

            // Takes the first bid setting whose word contains the keyword; if there is none,
            // Rows[0] throws.
            string winfoid = setinfo.Sele_word(user_db, keyword).Rows[0]["winfoid"].ToString();
            SearchKeyword search = new SearchKeyword();
            Console.WriteLine("{0}: left rank {1}, right rank {2}", keyword, search.FrontSearch(1, 0, keyword, domain)[1], search.FrontSearch(1, 1, keyword, domain)[1]);
            Console.WriteLine("bid of {0} set to 3.00: {1}", winfoid, new ChangePrice().CommitPrice(winfoid, userid, token, "3.00", cookie));
            // The left-side rank is read again after the bid change and stored together with the
            // new price of 3.00.
            int rank = (int)search.FrontSearch(1, 0, keyword, domain)[1];
            new ChangePriceBLL().Update_Price(user_db, winfoid, rank, 3.00);
            Console.WriteLine("{0}: left rank {1}, right rank {2}", keyword, rank, search.FrontSearch(1, 1, keyword, domain)[1]);
        }
    }
}
