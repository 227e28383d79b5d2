/*
 * Business-layer facade over DataAccess.SetinfoData: each public method forwards its arguments,
 * including the user_db that selects the database, to the same-named method on one shared
 * SetinfoData instance. The upper query methods store the returned DataTable in a field before
 * returning it, so the latest result of each query stays readable through that field. The later
 * query methods return the table directly. Nothing is checked or transformed here, so argument
 * rules and failures come from the data layer.
 */
using System.Collections;
using Models;
using DataAccess;
using System.Data;
 
namespace Business
{
    public class SetinfoBLL
    {
        public void AddData(string user_db)
        {
            setinfoData.AddData(user_db);
        }

        /// <summary>
        /// Starts as an empty table with no columns, so reading it before SelecteData has run gives
        /// zero rows instead of null.
        /// </summary>
        public DataTable Setinfo = new DataTable();

        /// <summary>
        /// Replaces the Setinfo reference with whatever SetinfoData returns rather than merging
        /// rows into the existing table.
        /// </summary>
        public DataTable SelecteData(string user_db)
        {
            Setinfo=setinfoData.SelecteData(user_db);
            return Setinfo;
        }


        /// <summary>
        /// Like Setinfo, each of these public fields is overwritten by its matching query method
        /// below and stays an empty, column-less table until that method first runs.
        /// </summary>
        public DataTable Setinfo_True = new DataTable();

        public DataTable Setinfo_Group = new DataTable();
        public DataTable Setinfo_Unit = new DataTable();
        public DataTable setinfo_auto = new DataTable();
        public DataTable selecte_group = new DataTable();
        public DataTable Setinfo_new = new DataTable();
        public DataTable SelecteData_new(string user_db)
        {
            Setinfo_new = setinfoData.SelecteData_new(user_db);
            return Setinfo_new;
        }

        public void DelData(string user_db)
        {
            setinfoData.DelData(user_db);
        }

        /// <summary>
        /// Arguments pass through by position; three doubles and four ints sit side by side, so
        /// swapping two of them still compiles and sends the wrong values to the data layer.
        /// </summary>
        public void treeUpdate(ArrayList groupID,string user_db,double minP,double maxP,double perP,int willleft,int willright,int group,int bakP)
        {
            setinfoData.treeUpdate(groupID,user_db,minP,maxP,perP,willleft,willright,group,bakP);
        }

        /// <summary>
        /// Takes treeUpdate's arguments minus minP, group and bakP, keyed by setinfoID instead of
        /// groupID; the order is positional here too.
        /// </summary>
        public void Update_Set(ArrayList setinfoID, string user_db, double maxP, double perP, int willleft, int willright)
        {
            setinfoData.Update_Set(setinfoID,user_db,maxP,perP,willleft,willright);
        
        }

        /// <summary>
        /// Update_true and Update_false take identical arguments and differ only in which
        /// SetinfoData method they reach.
        /// </summary>
        public void Update_true(ArrayList setinfoID, string user_db)
        {
            setinfoData.Update_true(setinfoID, user_db);
        
        }

        public void Update_false(ArrayList setinfoID, string user_db)
        {
            setinfoData.Update_false(setinfoID, user_db);
        
        }
        public DataTable SelecteData_True(string user_db)
        {
            Setinfo_True=setinfoData.SelecteData_True(user_db);

            return Setinfo_True;
        
        }

        public DataTable SelecteData_Group(int groupID,string user_db)
        {
            Setinfo_Group = setinfoData.SelecteData_Group(groupID,user_db);
            return Setinfo_Group;
        
        }

         public DataTable SelecteData_Unit(string unitID,string user_db)
        {
            Setinfo_Unit=setinfoData.SelecteData_Unit(unitID,user_db);
            return Setinfo_Unit;
        
        }
         public DataTable Selecte_auto(string user_db)
         {
             setinfo_auto = setinfoData.Selecte_auto(user_db);
             return setinfo_auto;
         }

         public DataTable Selecte_group(string user_db)
         {
             selecte_group = setinfoData.Selecte_group(user_db);
             return selecte_group;
         }

        private SyncClass sync = new SyncClass();


         /// <summary>
         /// One data-access instance per SetinfoBLL; field initializers run at construction before
         /// any method can be called, so declaring it after the methods that use it is fine.
         /// </summary>
         private DataAccess.SetinfoData setinfoData = new DataAccess.SetinfoData();

         /// <summary>
         /// Private caches for the Sele_ queries below: each is only overwritten by its own method
         /// and handed back, never read elsewhere in this class.
         /// </summary>
         private DataTable dtStat = new DataTable();

         public DataTable Sele_Stat(string user_db, int stat)
         {
             dtStat = setinfoData.Sele_Stat(user_db, stat);

             return dtStat;
         }

         private DataTable dtPrice = new DataTable();
         public DataTable Sele_Price(string user_db,double minprice,double maxprice)
         {
             dtPrice = setinfoData.Sele_Price(user_db,minprice,maxprice);
             return dtPrice;

         }

         private DataTable dtwordstat = new DataTable();
         public DataTable Sele_wordstat(string user_db, int wordstat)
         {
             dtwordstat = setinfoData.Sele_wordstat(user_db, wordstat);
             return dtwordstat;
         }


         private DataTable dtsetword = new DataTable();
         public DataTable Sele_word(string user_db, string word)
         {
             dtsetword = setinfoData.Sele_word(user_db, word);
             return dtsetword;
         }

         private DataTable dtSearch = new DataTable();
         /// <summary>
         /// Unlike Sele_Stat and Sele_wordstat, which take int filters, this combined search passes
         /// wordstat and stat as strings alongside the name and price range.
         /// </summary>
         public DataTable Sele_Search(string user_db, string wordname, string wordstat,string stat,double minprice,double maxprice)
         {
             dtSearch = setinfoData.Sele_Search(user_db, wordname,wordstat,stat,minprice,maxprice);
             return dtSearch;
         }

         public void update_tree(string gId, ArrayList uId,string user_db)
         {
              setinfoData.update_tree(gId, uId,user_db);
         
         }

         public void Update_groupid(string unitid, string groupid, string user_db, bool bUnit)
         {
             setinfoData.Update_groupid(unitid,groupid,user_db,bUnit);
         }

         /// <summary>
         /// From here on the methods return the data layer's table directly without keeping it in a
         /// field.
         /// </summary>
         public DataTable Request_winfoid(string groupid, string user_db)
         {
             return setinfoData.Request_winfoid(groupid, user_db);
         }

         public DataTable selectWordName(string user_db)
         {
             return setinfoData.selectWordName(user_db);
         }


         /// <summary>
         /// The percentage is passed as a string, not a number, together with the list of IDs.
         /// </summary>
         public void update_Percentage(string user_db, ArrayList winofId , string Percentage)
         {

             setinfoData.update_Percentage(user_db, winofId, Percentage);
         }
        
         public void AddAtuo_winofId(string user_db, ArrayList winofId, bool isDel)
         {
             setinfoData.AddAtuo_winofId(user_db,winofId,isDel);
         }

         public DataTable SelectAtuo(string user_db)
         {
              return setinfoData.SelectAtuo(user_db);
         }

         public void Updata_gid(string gId, ArrayList ID,string user_db)
         {
             setinfoData.Updata_gid(gId, ID,user_db);
         }


         public DataTable SelnwinfoId(string user_db, ArrayList ListwinofId)
         {
             return setinfoData.SelnwinfoId(user_db, ListwinofId);
         }
        
    }
}
