/*
 * Moves monitor-folder keyword rows between the sync layer and the per-user database named by
 * user_db. AddData fetches rows for the given folder ids through SyncClass and writes them.
 * SelecteData, DelData and Sele_folderid delegate to SyncMonitorFolderItemData, and the two public
 * tables keep the last result fetched or read.
 */
using System.Data;
using DataAccess;

namespace Business
{
    public class SyncMonitorFolderItemBLL
    {
        public DataTable MonitorItem = new DataTable();
        public DataTable Selet_ID = new DataTable();
        SyncClass sync = new SyncClass();
        SyncMonitorFolderItemData syncMonitorFolderItemData = new SyncMonitorFolderItemData();
        public void AddData(string userId, string token, string user_db, System.Net.CookieContainer cookie, System.Collections.ArrayList folderidList)
        {
            // MonitorItem is replaced before the write, so it holds the fetched rows even if the
            // write fails.
            MonitorItem = sync.SyncMonitorFolderItem(userId, folderidList ,token, cookie);
            syncMonitorFolderItemData.AddData(MonitorItem, user_db);
        }
        public DataTable SelecteData(string user_db)
        {
            this.MonitorItem = syncMonitorFolderItemData.SelecteData(user_db);
            return this.MonitorItem;
        }
        public void DelData(string user_db)
        {
            syncMonitorFolderItemData.DelData(user_db);
        }

        public DataTable Sele_folderid(string user_db,string folderid)
        {
            this.Selet_ID = syncMonitorFolderItemData.Sele_folderid(user_db, folderid);
            return this.Selet_ID;
        }

    }


}
