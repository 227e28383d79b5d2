/*
 * Gives each subclass the same three operations on the one table its constructor names: a bulk
 * insert through SqliteConnect.Insert, select all rows, and delete all rows.
 */
using System.Data;

namespace DataAccess
{
    /// <summary>A table of synced rows: stored as SyncClass built them, read back, emptied.</summary>
    public class TableData
    {
        readonly string table;

        /// <summary>
        /// The name goes straight into the SQL text rather than as a parameter, so it must be a
        /// real table name; each subclass passes a fixed one.
        /// </summary>
        protected TableData(string table)
        {
            this.table = table;
        }

        public void AddData(DataTable rows, string user_db)
        {
            new SqliteConnect(user_db).Insert(table, rows);
        }

        public DataTable SelecteData(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM " + table);
        }

        public void DelData(string user_db)
        {
            new SqliteConnect(user_db).Execute("DELETE FROM " + table);
        }
    }
}
