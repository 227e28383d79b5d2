/*
 * Fetches plan data through SyncClass using the account id, token and cookie, stores it in a user
 * database through PlanData, and later reads or clears it. Planinfo holds the table from whichever
 * call ran last.
 */
using Models;
using DataAccess;
using System.Data;
using System.Net;

namespace Business
{
    public class PlanBLL
    {
        public DataTable Planinfo = new DataTable();

        SyncClass sync = new SyncClass();
        PlanData planData = new PlanData();

        /// <summary>
        ///获取方案
        /// </summary>
        public void AddData(string userId, string token, CookieContainer cookie, string user_db)
        {
            // If the fetch throws, both the assignment and the insert are skipped, so Planinfo
            // keeps its previous table.
            Planinfo = sync.SyncPlaninfo(userId, token, cookie);
            planData.AddData(Planinfo, user_db);
        }

        /// <summary>
        /// 查询所有的方案
        /// </summary>
        public DataTable SelecteData(string user_db)
        {
            Planinfo = planData.SelecteData(user_db);
            return Planinfo;
        }

        /// <summary>
        /// 清空表
        /// </summary>
        public void DelData(string user_db)
        {
            planData.DelData(user_db);
        }
    }
}
