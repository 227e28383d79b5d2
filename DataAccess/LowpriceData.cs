using System.Collections;
using System.Data;
using System.IO;

namespace DataAccess
{
    /// <summary>Records imported from the chat tool, and the floor prices worked out from them.</summary>
    public class LowpriceData
    {
        /// <summary>One record: its fields (keyword, click price) as a list, e.g. a row's ItemArray.</summary>
        public void AddData(object item, string user_db)
        {
            IList fields = (IList)item;
            new SqliteConnect(user_db).Execute("INSERT INTO lowprice (keyword, price) VALUES (@p0, @p1)", fields[0].ToString(), fields[1]);
        }

        public DataTable SelecteData(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM lowprice");
        }

        /// <summary>The keywords of the records, by name, with their winfoid.</summary>
        public DataTable Selecte_winfoid(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT DISTINCT w.winfoid, w.showword FROM lowprice l JOIN wordinfo w ON w.showword = l.keyword");
        }

        /// <summary>A floor price for each plan: the average click price of the records that came through its keywords.</summary>
        public DataTable Selecte_planid(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT w.planid, AVG(l.price) AS lowprice FROM lowprice l " +
                "JOIN (SELECT DISTINCT planid, showword FROM wordinfo) w ON w.showword = l.keyword GROUP BY w.planid");
        }

        public void DelData(string user_db)
        {
            new SqliteConnect(user_db).Execute("DELETE FROM lowprice");
        }

        /// <summary>Sets the floor price of the keywords (winfoids separated by commas).</summary>
        public void Updata_lowprice(string user_db, double price, string winfoidss)
        {
            ArrayList values = new ArrayList();
            values.Add(price);
            string ids = SqliteConnect.In(winfoidss.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries), values);
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET lowprice = @p0 WHERE winfoid IN " + ids, values.ToArray());
        }

        /// <summary>Takes each keyword's wordstat from the rows (wordstat, winfoid) that SyncClass.SyncSearchPrice built.</summary>
        public void Updata_wordsta(DataTable Dtwordstats, string user_db)
        {
            SqliteConnect sqlite = new SqliteConnect(user_db);
            foreach (DataRow row in Dtwordstats.Rows)
            {
                sqlite.Execute("UPDATE wordinfo SET wordstat = @p0 WHERE winfoid = @p1; UPDATE setinfo SET wordstat = @p0 WHERE winfoid = @p1",
                    row["wordstat"].ToString(), row["winfoid"].ToString());
            }
        }

        /// <summary>A newly brought in keyword starts at the floor price.</summary>
        public void Updata_startingprice(string user_db, string lowprice, string winfoid)
        {
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET lowprice = @p0, minprice = @p0 WHERE winfoid = @p1", double.Parse(lowprice, System.Globalization.CultureInfo.InvariantCulture), winfoid);
        }

        /// <summary>Puts the earlier database (ReUser_db) back in place of the user's.</summary>
        public void Updata_back(string user_db, string ReUser_db)
        {
            File.Copy(ReUser_db, user_db, true);
        }
    }
}
