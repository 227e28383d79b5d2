/*
 * Binds TableData to the monitorfolderitem table and adds a read of the rows that belong to one
 * folderid.
 */
using System.Data;

namespace DataAccess
{
    public class SyncMonitorFolderItemData : TableData
    {
        public SyncMonitorFolderItemData() : base("monitorfolderitem")
        {
        }

        public DataTable Sele_folderid(string user_db, string folderid)
        {
            return new SqliteConnect(user_db).Query("SELECT * FROM monitorfolderitem WHERE folderid = @p0", folderid);
        }
    }
}
