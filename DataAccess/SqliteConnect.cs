/*
 * Wraps one SQLite file path. Each Execute, Query or Insert opens its own unpooled connection and
 * closes it when done. Values bind by position to @p0, @p1 and so on. Constructing it on a path
 * with no file runs the schema script embedded in the assembly, which creates the file. In builds
 * the "(@pN,...)" lists for IN clauses, so their ids join the same positional values.
 */
using System.Collections;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

namespace DataAccess
{
    /// <summary>
    /// The user's SQLite database file; made with its schema the first time it is opened.
    /// Values always go in as parameters @p0, @p1, ...
    /// </summary>
    public class SqliteConnect
    {
        string user_db;

        public SqliteConnect(string user_db)
        {
            this.user_db = user_db;
            // Only the file's presence is checked: user_db is set just before, because Execute
            // opens that path, and a file that already exists gets no schema run.
            if (!File.Exists(user_db))
            {
                using (Stream stream = typeof(SqliteConnect).Assembly.GetManifestResourceStream("DataAccess.schema.sql"))
                {
                    Execute(new StreamReader(stream).ReadToEnd());
                }
            }
        }

        SqliteConnection Open()
        {
            // With pooling off, disposing the connection closes the file rather than keeping it
            // open in a pool.
            SqliteConnection connection = new SqliteConnection("Data Source=" + user_db + ";Pooling=False");
            connection.Open();
            return connection;
        }

        static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                // Parameter i is named "@p" + i, so the SQL must use names that match the value
                // positions; a null value is sent as DBNull, which is SQL NULL.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? System.DBNull.Value);
            }
            return command;
        }

        public int Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            {
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (SqliteConnection connection = Open())
            using (SqliteDataReader reader = Command(connection, sql, values).ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Every column is typed object, so each cell keeps the type GetValues returned
                    // (long, double, string, byte[] or DBNull) without conversion.
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>Stores the rows that SyncClass built into the table of the same columns.</summary>
        public void Insert(string tableName, DataTable rows)
        {
            string[] columns = new string[rows.Columns.Count];
            string[] names = new string[rows.Columns.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = rows.Columns[i].ColumnName;
                names[i] = "@p" + i;
            }
            // Column names come from the DataTable and map in order to @p0 up to @pN-1, so each
            // row's ItemArray lines up with the parameters; for columns (a, b) this gives INSERT
            // INTO t (a,b) VALUES (@p0,@p1).
            string sql = "INSERT INTO " + tableName + " (" + string.Join(",", columns) + ") VALUES (" + string.Join(",", names) + ")";
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                // All rows go in one transaction and are committed together; if any insert throws,
                // Commit is skipped and disposing the transaction rolls back every row.
                foreach (DataRow row in rows.Rows)
                {
                    SqliteCommand command = Command(connection, sql, row.ItemArray);
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        /// <summary>"(@pN,@pN+1,...)" for the ids, which are appended to the values.</summary>
        public static string In(IEnumerable ids, ArrayList values)
        {
            ArrayList names = new ArrayList();
            foreach (object id in ids)
            {
                // Names are numbered from values.Count, so values already in the list keep their
                // places; with one value there, ids 8 and 9 give "(@p1,@p2)".
                names.Add("@p" + values.Count);
                values.Add(id.ToString());
            }
            return "(" + string.Join(",", (string[])names.ToArray(typeof(string))) + ")";
        }
    }
}
