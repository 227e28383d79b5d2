using System.Collections;
using System.Data;

namespace DataAccess
{
    /// <summary>Bid settings: one row a keyword, brought in from wordinfo.</summary>
    public class SetinfoData
    {
        DataTable Select(string user_db, string where, params object[] values)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM setinfo WHERE " + where, values);
        }

        /// <summary>Sets the columns (SQL "a = @p0, ...", whose values come first) of the keywords where idColumn is one of ids.</summary>
        void Update(string user_db, string set, string idColumn, IEnumerable ids, params object[] setValues)
        {
            ArrayList values = new ArrayList(setValues);
            string list = SqliteConnect.In(ids, values);
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET " + set + " WHERE " + idColumn + " IN " + list, values.ToArray());
        }

        /// <summary>Brings in the keywords not yet here; they alone are then the new ones.</summary>
        public void AddData(string user_db)
        {
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET isnew = 0; " +
                "INSERT INTO setinfo (winfoid, showword, planid, unitid, wordstat, price) " +
                "SELECT winfoid, showword, planid, unitid, wordstat, bid FROM wordinfo WHERE winfoid NOT IN (SELECT winfoid FROM setinfo) GROUP BY winfoid");
        }

        public DataTable SelecteData(string user_db)
        {
            return Select(user_db, "1");
        }

        public DataTable SelecteData_new(string user_db)
        {
            return Select(user_db, "isnew = 1");
        }

        public void DelData(string user_db)
        {
            new SqliteConnect(user_db).Execute("DELETE FROM setinfo");
        }

        /// <summary>Settings for the keywords under the checked schemes (group 1, the code table's 按方案) or units (group 0).</summary>
        public void treeUpdate(ArrayList groupID, string user_db, double minP, double maxP, double perP, int willleft, int willright, int group, int bakP)
        {
            Update(user_db, "minprice = @p0, maxprice = @p1, perprice = @p2, willleft = @p3, willright = @p4, bakprice = @p5",
                group == 1 ? "groupid" : "unitid", groupID, minP, maxP, perP, willleft, willright, bakP);
        }

        public void Update_Set(ArrayList setinfoID, string user_db, double maxP, double perP, int willleft, int willright)
        {
            Update(user_db, "maxprice = @p0, perprice = @p1, willleft = @p2, willright = @p3", "winfoid", setinfoID, maxP, perP, willleft, willright);
        }

        /// <summary>Switches auto-bidding on for the keywords.</summary>
        public void Update_true(ArrayList setinfoID, string user_db)
        {
            Update(user_db, "stat = 1", "winfoid", setinfoID);
        }

        public void Update_false(ArrayList setinfoID, string user_db)
        {
            Update(user_db, "stat = 0", "winfoid", setinfoID);
        }

        public DataTable SelecteData_True(string user_db)
        {
            return Select(user_db, "stat = 1");
        }

        public DataTable SelecteData_Group(int groupID, string user_db)
        {
            return Select(user_db, "groupid = @p0", groupID);
        }

        public DataTable SelecteData_Unit(string unitID, string user_db)
        {
            return Select(user_db, "unitid = @p0", unitID);
        }

        /// <summary>The keywords that auto-bidding works on: switched on, with a top price set.</summary>
        public DataTable Selecte_auto(string user_db)
        {
            return Select(user_db, "stat = 1 AND maxprice > 0");
        }

        /// <summary>The keywords in a scheme, with the scheme's name.</summary>
        public DataTable Selecte_group(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT s.*, g.gname FROM setinfo s JOIN groupinfo g ON s.groupid = g.id");
        }

        public DataTable Sele_Stat(string user_db, int stat)
        {
            return Select(user_db, "stat = @p0", stat);
        }

        public DataTable Sele_Price(string user_db, double minprice, double maxprice)
        {
            return Select(user_db, "price BETWEEN @p0 AND @p1", minprice, maxprice);
        }

        public DataTable Sele_wordstat(string user_db, int wordstat)
        {
            return Select(user_db, "wordstat = @p0", wordstat);
        }

        public DataTable Sele_word(string user_db, string word)
        {
            return Select(user_db, "showword LIKE '%' || @p0 || '%'", word);
        }

        /// <summary>The filters together; an empty word, wordstat or stat filters nothing.</summary>
        public DataTable Sele_Search(string user_db, string wordname, string wordstat, string stat, double minprice, double maxprice)
        {
            return Select(user_db, "(@p0 = '' OR showword LIKE '%' || @p0 || '%') AND (@p1 = '' OR wordstat = @p1) " +
                "AND (@p2 = '' OR stat = @p2) AND price BETWEEN @p3 AND @p4", wordname, wordstat, stat, minprice, maxprice);
        }

        /// <summary>Puts the keywords of the units into scheme gId.</summary>
        public void update_tree(string gId, ArrayList uId, string user_db)
        {
            Update(user_db, "groupid = @p0", "unitid", uId, gId);
        }

        /// <summary>Puts the keywords of a unit (bUnit) or one keyword into a scheme.</summary>
        public void Update_groupid(string unitid, string groupid, string user_db, bool bUnit)
        {
            Update(user_db, "groupid = @p0", bUnit ? "unitid" : "winfoid", new string[] { unitid }, groupid);
        }

        public DataTable Request_winfoid(string groupid, string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT winfoid FROM setinfo WHERE groupid = @p0", groupid);
        }

        public DataTable selectWordName(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT winfoid, showword FROM setinfo");
        }

        public void update_Percentage(string user_db, ArrayList winofId, string Percentage)
        {
            Update(user_db, "percentage = @p0", "winfoid", winofId, Percentage);
        }

        /// <summary>Adds the keywords to the auto list; isDel empties the list first.</summary>
        public void AddAtuo_winofId(string user_db, ArrayList winofId, bool isDel)
        {
            if (isDel)
            {
                new SqliteConnect(user_db).Execute("UPDATE setinfo SET auto = 0");
            }
            Update(user_db, "auto = 1", "winfoid", winofId);
        }

        public DataTable SelectAtuo(string user_db)
        {
            return Select(user_db, "auto = 1");
        }

        public void Updata_gid(string gId, ArrayList ID, string user_db)
        {
            Update(user_db, "groupid = @p0", "winfoid", ID, gId);
        }

        public DataTable SelnwinfoId(string user_db, ArrayList ListwinofId)
        {
            ArrayList values = new ArrayList();
            return Select(user_db, "winfoid IN " + SqliteConnect.In(ListwinofId, values), values.ToArray());
        }
    }
}
