/*
 * Points TableData's store, read and empty methods at the monitorfolderid table.
 */
namespace DataAccess
{
    public class SyncMonitorFolderIDData : TableData
    {
        public SyncMonitorFolderIDData() : base("monitorfolderid")
        {
        }
    }
}
