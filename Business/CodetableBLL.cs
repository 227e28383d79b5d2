/*
 * A thin layer over CodetableData for lookup tables in a user database. The group, rank, per-price
 * and operation tables are each kept in their own field before being returned. Two update methods
 * switch a named change-price operation on or off.
 */
using Models;
using DataAccess;
using System.Data;

namespace Business
{
    public class CodetableBLL
    {
        CodetableData codetableData = new CodetableData();
        /// <summary>
        /// Each Sel* call overwrites its matching field, so the field always holds the table from
        /// the most recent call.
        /// </summary>
        private DataTable dtGroup = new DataTable();
        private DataTable dtWillRank = new DataTable();
        private DataTable dtPerPrice = new DataTable();
        private DataTable dtOperation = new DataTable();

        public DataTable SelGroup(string user_db)
        {
            dtGroup = codetableData.SelGroup(user_db);
            return dtGroup;
        }
        public DataTable SelRank(string user_db)
        {
            dtWillRank = codetableData.SelRank(user_db);
            return dtWillRank;
        }

        public DataTable SelPerPric(string user_db)
        {
            dtPerPrice = codetableData.SelPerPric(user_db);
            return dtPerPrice;
        }

        /// <summary>
        /// 查询需要判断是否执行的改价方式 
        /// </summary>
        public DataTable SelOperation(string user_db)
        {
            dtOperation = codetableData.SelOperation(user_db);
            return dtOperation;
        }

        /// <summary>
        /// 是否执行改价方式 True
        /// </summary>
        public void updata_true(string OperationName, string user_db)
        {
            // The operation name comes first and the database second here, the reverse of the
            // order the read methods use.
            codetableData.updata_true(OperationName, user_db);
        }

        /// <summary>
        /// 是否执行改价方式 False
        /// </summary>
        public void updata_false(string OperationName, string user_db)
        {
            codetableData.updata_false(OperationName, user_db);
        }
    }
}
