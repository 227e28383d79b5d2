/*
 * Forwards group records for one user database to GroupinfoData, covering creation, renaming,
 * deletion, listing and copying. Only Selecte keeps its result, in the groupinfo field. The other
 * methods pass results straight through or return nothing.
 */
using Models;
using DataAccess;
using System.Data;

namespace Business
{
    public class GroupinfoBLL
    {
        private GroupinfoData groupinfoData = new GroupinfoData();
        private DataTable groupinfo = new DataTable();

        /// <summary>
        /// 插入方案
        /// </summary>
        public string AddData(string groupName, string user_db, string parentId )
        {
            // Whatever string the data layer returns is handed back unchanged.
            return groupinfoData.AddData(groupName, user_db, parentId);
        }

        /// <summary>
        /// 删除相关的计划
        /// </summary>
        public void DelData(string id, string user_db)
        {
            groupinfoData.DelData(id, user_db);
        }

        /// <summary>
        /// 删除所有的方案
        /// </summary>
        public void DelAllData(string user_db)
        {
            groupinfoData.DelAllData(user_db);
        }

        public void update(string gId, string gname,string user_db)
        {
            groupinfoData.update(gId, gname, user_db);
        }
        //加载
        public DataTable Selecte(string user_db)
        {
            groupinfo = groupinfoData.Selecte(user_db);
            return groupinfo;
        }
        //查询需要复制的方案
        public DataTable Selecte_Copy(string user_db, string cheklist)
        {
            // This result is not cached, unlike Selecte, so looking up groups to copy does not
            // replace the last loaded group list.
            return groupinfoData.Selecte_Copy(user_db, cheklist);
        }

        /// <summary>
        /// 插入拷贝的方案
        /// </summary>
        public void CopyAdd(string user_db)
        {
            groupinfoData.CopyAdd(user_db);
        }
    }
}
