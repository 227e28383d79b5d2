using System.Data;

namespace DataAccess
{
    /// <summary>A keyword's rank, price, state and change marks, kept in its setinfo row.</summary>
    public class ChangePriceData
    {
        void Set(string user_db, string winfoid, string set, params object[] values)
        {
            object[] all = new object[values.Length + 1];
            values.CopyTo(all, 0);
            all[values.Length] = winfoid;
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET " + set + " WHERE winfoid = @p" + values.Length, all);
        }

        public DataTable Selecte_winfoid(string user_db, string winfoid)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM setinfo WHERE winfoid = @p0", winfoid);
        }

        public void Update_Price(string user_db, string winfoid, int Rank, double changePrice)
        {
            Set(user_db, winfoid, "rank = @p0, price = @p1", Rank, changePrice);
        }

        public void Update_Rank(string user_db, string winfoid, int Rank)
        {
            Set(user_db, winfoid, "rank = @p0", Rank);
        }

        /// <summary>Rank and price after a change, with its date and the percentage the price went up by (slowed changes).</summary>
        public void UpdatePercentFlag(string user_db, int Rank, double changePrice, string nowDate, double upPercent, string winfoid)
        {
            Set(user_db, winfoid, "rank = @p0, price = @p1, changedate = @p2, uppercent = @p3", Rank, changePrice, nowDate, upPercent);
        }

        /// <summary>Rank and price after a change, with its date (changes at fixed times).</summary>
        public void UpdateFlag(string user_db, int Rank, double changePrice, string nowDate, string winfoid)
        {
            Set(user_db, winfoid, "rank = @p0, price = @p1, changedate = @p2", Rank, changePrice, nowDate);
        }

        public void UpdateState(string user_db, string winfoid, int state)
        {
            Set(user_db, winfoid, "state = @p0", state);
        }

        /// <summary>The bid kept in wordinfo.</summary>
        public void Updata_WordinfoPrice(string user_db, string winfoid, double Price)
        {
            new SqliteConnect(user_db).Execute("UPDATE wordinfo SET bid = @p0 WHERE winfoid = @p1", Price.ToString(System.Globalization.CultureInfo.InvariantCulture), winfoid);
        }

        public void OnlyUpdate_Price(string user_db, string winfoid, double Price)
        {
            Set(user_db, winfoid, "price = @p0", Price);
        }

        public void AllUpdateSate(string user_db, int flag)
        {
            new SqliteConnect(user_db).Execute("UPDATE setinfo SET state = @p0", flag);
        }
    }
}
