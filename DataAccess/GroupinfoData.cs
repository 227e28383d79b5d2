/*
 * Stores schemes in groupinfo as a tree linked by parentId, and adds, renames, lists, deletes and
 * copies them. Deletion walks the tree down from one id. Copying takes two calls in order:
 * Selecte_Copy loads the checked rows into the shared copies field, then CopyAdd inserts new rows
 * built from them.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace DataAccess
{
    /// <summary>Schemes: a tree through parentId (0 at the top).</summary>
    public class GroupinfoData
    {
        /// <summary>
        /// Holds the rows between Selecte_Copy and CopyAdd; before Selecte_Copy runs it is an empty
        /// table, so CopyAdd then inserts nothing.
        /// </summary>
        DataTable copies = new DataTable();

        public string AddData(string groupName, string user_db, string parentId)
        {
            // The insert and last_insert_rowid() run in one command on one connection, so the
            // returned string is the new row's id.
            return new SqliteConnect(user_db).Query("INSERT INTO groupinfo (gname, parentId) VALUES (@p0, @p1); SELECT last_insert_rowid()",
                groupName, parentId).Rows[0][0].ToString();
        }

        /// <summary>Deletes the scheme and every scheme under it.</summary>
        public void DelData(string id, string user_db)
        {
            // The recursive set starts with the given id and adds each row whose parentId is
            // already in it. With rows 1 (parent 0), 2 (parent 1) and 3 (parent 2), deleting 1
            // removes 1, 2 and 3.
            new SqliteConnect(user_db).Execute("WITH RECURSIVE tree(id) AS (SELECT CAST(@p0 AS INTEGER) UNION SELECT g.id FROM groupinfo g JOIN tree ON g.parentId = tree.id) " +
                "DELETE FROM groupinfo WHERE id IN tree", id);
        }

        public void DelAllData(string user_db)
        {
            new SqliteConnect(user_db).Execute("DELETE FROM groupinfo");
        }

        public void update(string gId, string gname, string user_db)
        {
            new SqliteConnect(user_db).Execute("UPDATE groupinfo SET gname = @p0 WHERE id = @p1", gname, gId);
        }

        public DataTable Selecte(string user_db)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM groupinfo ORDER BY id");
        }

        /// <summary>The checked schemes (ids separated by commas); CopyAdd copies them.</summary>
        public DataTable Selecte_Copy(string user_db, string cheklist)
        {
            ArrayList values = new ArrayList();
            // Each checked id becomes its own parameter, so "3,5" gives "(@p0,@p1)" with the
            // values "3" and "5".
            string ids = SqliteConnect.In(cheklist.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries), values);
            copies = new SqliteConnect(user_db).Query("SELECT * FROM groupinfo WHERE id IN " + ids + " ORDER BY id", values.ToArray());
            return copies;
        }

        /// <summary>Inserts copies of the schemes that Selecte_Copy returned; a copied child hangs under its parent's copy.</summary>
        public void CopyAdd(string user_db)
        {
            Dictionary<string, string> newIds = new Dictionary<string, string>();
            // A child is re-parented only if its parent's copy was made earlier in this loop. For
            // example, checked 4 (parent 0) and 7 (parent 4): 4's copy gets, say, id 9, then 7's
            // copy gets parentId 9. A child whose parent was not checked keeps its old parentId.
            foreach (DataRow row in copies.Rows)
            {
                string parentId = row["parentId"].ToString();
                newIds[row["id"].ToString()] = AddData(row["gname"].ToString(), user_db, newIds.ContainsKey(parentId) ? newIds[parentId] : parentId);
            }
        }
    }
}
