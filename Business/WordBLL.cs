/*
 * Passes word tables to WordData for storage, reading and deletion in the database named by
 * user_db.
 */
using System.Data;
using DataAccess;
namespace Business
{
    public class WordBLL
    {
        public DataTable Wordinfo = new DataTable();
        SyncClass sync = new SyncClass();
        DataTable wordStat = new DataTable();
        WordData wordData = new WordData();
        /// <summary>
        /// The parameter shadows the Wordinfo field, so storing a table leaves the field unchanged;
        /// only SelecteData updates it.
        /// </summary>
        public void AddData(DataTable Wordinfo, string user_db)
        {
           
            wordData.AddData(Wordinfo, user_db);
        }
        public DataTable SelecteData(string user_db)
        {
            Wordinfo = wordData.SelecteData(user_db);
             
            return Wordinfo;
        }
        public void DelData(string user_db)
        {
            wordData.DelData(user_db);
        }
     
    }
}
