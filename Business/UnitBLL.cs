/*
 * Fetches unit info through SyncClass and stores it in the user database, with reads and deletes
 * delegated to UnitData; Unitinfo holds the latest table.
 */
using System.Data;
using DataAccess;
namespace Business
{
    public class UnitBLL
    {
       public DataTable Unitinfo = new DataTable();
        SyncClass sync = new SyncClass();
        UnitData unitData = new UnitData();
        public void AddData(string userId, string token, System.Net.CookieContainer cookie,string user_db)
        {
            // Cleared first, so if the sync call throws, Unitinfo is left null instead of keeping
            // the previous table.
            Unitinfo = null;
            Unitinfo = sync.SyncUnitinfo(userId, token, cookie);
            unitData.AddData(Unitinfo, user_db);
             
        }
        public DataTable SelecteData(string user_db)
        {
            this.Unitinfo=  unitData.SelecteData(user_db);
            return this.Unitinfo;
        }
        public void DelData(string user_db)
        {
            unitData.DelData(user_db);
        }
    }
}
