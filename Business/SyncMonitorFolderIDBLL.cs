/*
 * Fetches monitor folder ids through SyncClass with the account credentials and cookie, writes
 * them through SyncMonitorFolderIDData, and later reads or clears them. The public monitorID table
 * holds whichever result came last, whether fetched or read.
 */
using Models;
using System.Data;
using DataAccess;
using System.Net;

namespace Business
{
    public class SyncMonitorFolderIDBLL
    {
        public DataTable monitorID = new DataTable();

        SyncClass sync = new SyncClass();
        SyncMonitorFolderIDData syncMonitorFolderIDData = new SyncMonitorFolderIDData();

        public void AddData(string userId, string token, CookieContainer cookie, string user_db)
        {
            monitorID = sync.SyncMonitorFolderID(userId, token, cookie);
            syncMonitorFolderIDData.AddData(monitorID, user_db);
        }

        public DataTable SelecteData(string user_db)
        {
            monitorID = syncMonitorFolderIDData.SelecteData(user_db);
            return monitorID;
        }

        public void DelData(string user_db)
        {
            syncMonitorFolderIDData.DelData(user_db);
        }
    }
}
