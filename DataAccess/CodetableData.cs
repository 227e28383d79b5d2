/*
 * Reads and toggles rows of the codetable table in the user's SQLite database. Each read picks one
 * kind (group, rank, perprice or operation), ordered by code. The toggles touch only rows of kind
 * 'operation', found by name, and set enabled to 1 or 0.
 */
using System.Data;

namespace DataAccess
{
    /// <summary>The code tables seeded with the schema.</summary>
    public class CodetableData
    {
        /// <summary>
        /// Every reader shares this query, so the columns are always code, name and enabled,
        /// whatever the kind.
        /// </summary>
        DataTable Select(string kind, string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT code, name, enabled FROM codetable WHERE kind = @p0 ORDER BY code", kind);
        }

        public DataTable SelGroup(string user_db)
        {
            return Select("group", user_db);
        }

        public DataTable SelRank(string user_db)
        {
            return Select("rank", user_db);
        }

        public DataTable SelPerPric(string user_db)
        {
            return Select("perprice", user_db);
        }

        public DataTable SelOperation(string user_db)
        {
            return Select("operation", user_db);
        }

        public void updata_true(string OperationName, string user_db)
        {
            Switch(OperationName, 1, user_db);
        }

        public void updata_false(string OperationName, string user_db)
        {
            Switch(OperationName, 0, user_db);
        }

        /// <summary>
        /// A name that matches no operation row changes nothing and raises no error.
        /// </summary>
        void Switch(string OperationName, int enabled, string user_db)
        {
            new SqliteConnect(user_db).Execute("UPDATE codetable SET enabled = @p0 WHERE kind = 'operation' AND name = @p1", enabled, OperationName);
        }
    }
}
