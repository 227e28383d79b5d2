/*
 * Fetches data for a set of keywords through SyncClass and stores it with SearchkeywordData. It
 * then serves reads, rank updates and clearing for one user database. Selecte_wordsname and
 * SelecteData each keep their last table in a private field.
 */
using Models;
using DataAccess;
using System.Data;
using System.Collections;

namespace Business
{
    public class SearchkeywordBLL
    {
        private SearchkeywordData searchkeywordData = new SearchkeywordData();
        private DataTable Sele_wordsname = new DataTable();
        private DataTable Searchkeyword = new DataTable();
        SyncClass sync = new SyncClass(); 
        /// <summary>
        /// 获取百度推广关键词
        /// </summary>
        public void AddData(string user_db, string userId, string token, string keywords, System.Net.CookieContainer cookie)
        {
            // The fetched list goes straight to the insert, so a fetch that throws stops the call
            // before anything is written.
            ArrayList searchkeyType = sync.SyncSearchKeyWordMore(userId, token, keywords, cookie);
            searchkeywordData.AddData(searchkeyType, user_db);
        }

        /// <summary>
        /// 删除表中的数据
        /// </summary>
        public void DelData(string user_db)
        {
            searchkeywordData.DelData(user_db);
        }

        /// <summary>
        /// 查询关键词名称
        /// </summary>
        public DataTable Selecte_wordsname(string user_db)
        {
            Sele_wordsname = searchkeywordData.Selecte_wordsname(user_db);
            return Sele_wordsname;

        }

        /// <summary>
        /// 查询所有的关键词
        /// </summary>
        public DataTable SelecteData(string user_db)
        {
            Searchkeyword = searchkeywordData.SelecteData(user_db);
            return Searchkeyword;
        }

        /// <summary>
        /// 修改排名
        /// </summary>
        public void Update_rank(int rank, string wordsname, string user_db)
        {
            // The keyword is identified by its name here, whereas ChangePriceBLL's rank update
            // passes a winfoid.
            searchkeywordData.Update_rank(rank,wordsname,user_db);
        }
    }
}
