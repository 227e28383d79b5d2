/*
 * Forwards low-price data for one user database to LowpriceData. Reads go through the public
 * tables Lowpriceinfo, Sele_winfoid and Sele_planid. Each select method overwrites its table
 * before returning it, so other code can read the last result without querying again. Writes set a
 * keyword's low price or starting price, refresh averages from a supplied table, clear the table,
 * or work across a second database.
 */
using Models;
using DataAccess;
using System.Data;

namespace Business
{
    public class LowpriceBLL
    {
        public DataTable Lowpriceinfo = new DataTable();
        public DataTable Sele_winfoid = new DataTable();
        public DataTable Sele_planid = new DataTable();

        SyncClass sync = new SyncClass();
        LowpriceData LowData = new LowpriceData();

        /// <summary>
        ///商务通
        /// </summary>
        public void AddData(object item, string user_db)
        {
            // The item is passed as object, so its shape is decided entirely by LowpriceData.
            LowData.AddData(item, user_db);
        }

        /// <summary>
        /// 从商务通中查询数据
        /// </summary>
        public DataTable SelecteData(string user_db)
        {
            Lowpriceinfo = LowData.SelecteData(user_db);
            return Lowpriceinfo;
        }

        /// <summary>
        /// 根据keyword名字查询出winfoid
        /// </summary>
        public DataTable Selecte_winfoid(string user_db)
        {
            Sele_winfoid = LowData.Selecte_winfoid(user_db);
            return Sele_winfoid;
        }

        /// <summary>
        ///从商务通中计算出底价
        /// </summary>
        public DataTable Selecte_planid(string user_db)
        {
            Sele_planid = LowData.Selecte_planid(user_db);
            return Sele_planid;
        }

        /// <summary>
        /// 清空表
        /// </summary>
        public void DelData(string user_db)
        {
             LowData.DelData(user_db);
        }

        public void Updata_lowprice(string user_db, double price, string winfoidss)
        {
            // The price arrives here as a double, whereas Updata_startingprice takes its price as
            // a string.
            LowData.Updata_lowprice(user_db, price, winfoidss);
        }

        /// <summary>
        /// 更新均价数据
        /// </summary>
        public void Updata_wordsta(DataTable Dtwordstats, string user_db)
        {
            LowData.Updata_wordsta(Dtwordstats, user_db);
        }

        /// <summary>
        /// 将新加词默认为底价
        /// </summary>
        /// <param name="user_db"></param>
        /// <param name="lowprice"></param>
        /// <param name="winfoid"></param>
        public void Updata_startingprice(string user_db, string lowprice, string winfoid)
        {
            LowData.Updata_startingprice(user_db, lowprice, winfoid);
        }

        /// <summary>
        /// 回复之前的数据库
        /// </summary>
        public void Updata_back(string user_db, string ReUser_db)
        {
            // Takes two database names. Which way data flows between them is decided by
            // LowpriceData.
            LowData.Updata_back(user_db, ReUser_db);
        }
    }
}
