/*
 * Keeps keyword ideas in the searchkeyword table: adds them by name, lists them, records a rank
 * for a name and empties the table.
 */
using System.Collections;
using System.Data;

namespace DataAccess
{
    /// <summary>Keyword ideas fetched for a query, with the rank found for each.</summary>
    public class SearchkeywordData
    {
        public void AddData(ArrayList words, string user_db)
        {
            SqliteConnect sqlite = new SqliteConnect(user_db);
            foreach (object word in words)
            {
                // Each word is stored by its ToString() in its own command and connection, so a
                // failure partway leaves the earlier words stored.
                sqlite.Execute("INSERT INTO searchkeyword (wordsname) VALUES (@p0)", word.ToString());
            }
        }

        public void DelData(string user_db)
        {
            new SqliteConnect(user_db).Execute("DELETE FROM searchkeyword");
        }

        public DataTable Selecte_wordsname(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT wordsname FROM searchkeyword");
        }

        public DataTable SelecteData(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM searchkeyword");
        }

        public void Update_rank(int rank, string wordsname, string user_db)
        {
            // Matches by name, so every row with that name gets the rank, and an unknown name
            // changes nothing.
            new SqliteConnect(user_db).Execute("UPDATE searchkeyword SET rank = @p0 WHERE wordsname = @p1", rank, wordsname);
        }
    }
}
