/*
 * Exchanges requests with a remote service over HTTP and turns its JSON answers into DataTables or
 * ArrayLists for the rest of the program. Each method asks DefinedVar for a request body and URL,
 * sends them through the shared HttpClass with the caller's CookieContainer, and reads the second
 * element of the returned ArrayList as the JSON text. Responses are unwrapped in stages: the
 * top-level data member is turned back into a string and parsed into a second model, whose
 * listData is parsed again into a list of row models. Only SyncUserinfo and SyncMonitorFolderItem
 * swallow parse errors; elsewhere they reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Net;
using DataAccess;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models;



namespace Business
{
    public class SyncClass
    {
        /// <summary>
        /// One HttpClass and one DefinedVar per SyncClass; cookies are not stored here but come
        /// from each caller on every request.
        /// </summary>
        HttpClass http = new HttpClass();
        DefinedVar var = new DefinedVar();

        #region mobile

        /// <summary>
        /// Returns false only when the decoded status is exactly the string "1"; any other status,
        /// including a missing one, gives true. Parse failures are not caught.
        /// </summary>
        public bool moblieBak(string strMoblie)
        {
            bool isRight = true;
            MoblieLevellone moblieLevellone = JsonConvert.DeserializeObject<MoblieLevellone>(strMoblie);
            if (moblieLevellone.status == "1")
            {
                isRight = false;
            }
            return isRight;

        }
        #endregion


        #region emdLog
        /// <summary>
        /// The response list from PostData is dropped, so the caller gets no sign of whether the
        /// post succeeded.
        /// </summary>
        public void SyncChanginfo(string baidu_user, string change_count, string change_time,string time, string chang_type, CookieContainer cookie)
        {
            http.PostData(var.PostOdsuser(baidu_user, change_count, change_time, time, chang_type), var.Odsuser(), cookie);
        }
        #endregion



        #region odsuser


        /// <summary>
        /// Uses GetHtmlData rather than PostData and returns one of three shapes: null when status
        /// is "400", an empty list when a parse step throws, or six values in the order added
        /// below.
        /// </summary>
        public ArrayList SyncUserinfo(string userName, CookieContainer cookie)
        {

            ArrayList TempRecordInfo = new ArrayList();

            ArrayList Okinfo = http.GetHtmlData(var.Odsuser_auth(userName), cookie);

            // Read before the try, so a response list with fewer than two elements throws to the
            // caller instead of being swallowed.
            string strLogin = Okinfo[1].ToString();
            try
            {
                OdsuserloginLevellone odsuserLevellone = JsonConvert.DeserializeObject<OdsuserloginLevellone>(strLogin);
                if (odsuserLevellone.status == "400")
                {
                    return null;
                }
                
                OdsuserloginLeveltwo odsuserLeveltwo = JsonConvert.DeserializeObject<OdsuserloginLeveltwo>(odsuserLevellone.data.ToString());
                // Callers read these by position, indexes 0 through 5 in the order added here;
                // reordering the Adds changes what every caller reads.
                TempRecordInfo.Clear();
                TempRecordInfo.Add(odsuserLeveltwo.baidu_user);
                TempRecordInfo.Add(odsuserLeveltwo.end_time);
                TempRecordInfo.Add(odsuserLeveltwo.lastlogin_ip);
                TempRecordInfo.Add(odsuserLeveltwo.lastlogion_time);
                TempRecordInfo.Add(odsuserLeveltwo.point);
                TempRecordInfo.Add(odsuserLeveltwo.userstatus);
            }
            catch (System.Exception)
            {
                
            }

            // Reached with an empty list when parsing threw, for example when data is null and its
            // ToString fails, which keeps that case apart from the null returned for status "400".
            return TempRecordInfo;
        }
        #endregion

        #region planinfo
        /// <summary>
        /// One request; planid and planname are both stored as strings.
        /// </summary>
        public DataTable SyncPlaninfo(string userid, String token, CookieContainer cookie)
        {

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("planid",typeof(String));
            dataTable.Columns.Add("planname",typeof(String));

            ArrayList TempRecordInfo = http.PostData(var.PostSyncPlanInfo(userid, token), var.SyncInfo(), cookie);

            string strJson = TempRecordInfo[1].ToString();

            PlanInfoLevelone planInfoLevelone = JsonConvert.DeserializeObject<PlanInfoLevelone>(strJson);
            PlanInfoDataLeveltwo planInfoDataLeveltwo = JsonConvert.DeserializeObject<PlanInfoDataLeveltwo>(planInfoLevelone.data.ToString());
            List<PlanInfoListDataLevelthree> planInfoListDataLevelthree = JsonConvert.DeserializeObject<List<PlanInfoListDataLevelthree>>
                (planInfoDataLeveltwo.listData.ToString());
            foreach (PlanInfoListDataLevelthree item in planInfoListDataLevelthree)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["planid"] = item.planid.ToString();
                dataRow["planname"] = item.planname.ToString();
                dataTable.Rows.Add(dataRow);
            }

            // AcceptChanges marks the new rows Unchanged, so GetChanges or a DataAdapter update
            // will not treat them as inserts.
            dataTable.AcceptChanges();

            // Empties the response list from PostData; the JSON string was already taken out, so
            // the table is unaffected.
            TempRecordInfo.Clear();
            return dataTable;
        }
         #endregion

        #region unitinfo
        /// <summary>
        /// Same flow as SyncPlaninfo, with each unit row also carrying its planid so units can be
        /// matched to plans.
        /// </summary>
        public DataTable SyncUnitinfo(string userid, String token, CookieContainer cookie)
        {

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("planid", typeof(String));
            dataTable.Columns.Add("unitid", typeof(String));

            dataTable.Columns.Add("unitname", typeof(String));

            ArrayList TempRecordInfo = http.PostData(var.PostSyncUnitInfo(userid, token), var.SyncInfo(), cookie);

            string strJson = TempRecordInfo[1].ToString();

            UnitInfoLevelone unitInfoLevelone = JsonConvert.DeserializeObject<UnitInfoLevelone>(strJson);
            UnitInfoDataLeveltwo unitInfoDataLeveltwo = JsonConvert.DeserializeObject<UnitInfoDataLeveltwo>(unitInfoLevelone.data.ToString());
            List<UnitInfoListDataLevelthree> unitInfoListDataLevelthree = JsonConvert.DeserializeObject<List<UnitInfoListDataLevelthree>>
                (unitInfoDataLeveltwo.listData.ToString());
            foreach (UnitInfoListDataLevelthree item in unitInfoListDataLevelthree)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["planid"] = item.planid.ToString();
                dataRow["unitid"] = item.unitid.ToString();
                dataRow["unitname"] = item.unitname.ToString();
                dataTable.Rows.Add(dataRow);
            }
            dataTable.AcceptChanges();
            TempRecordInfo.Clear();
            return dataTable;
        }
        #endregion


        #region wordinfo
        /// <summary>
        /// Sends one request per planid entry, using each entry's ToString as the plan id, and
        /// appends the words of all responses into one table; an empty planid list gives an empty
        /// twelve-column table. Nothing is caught, so a failure on any plan loses the rows gathered
        /// for earlier plans.
        /// </summary>
        public DataTable SyncWordinfo(String userid,ArrayList planid, String token, CookieContainer cookie,string user_db)
        {
            DataTable dataTable = new DataTable();
            SqliteConnect sqlite = new SqliteConnect(user_db);
            dataTable.Columns.Add("wordstat", typeof(String));
            dataTable.Columns.Add("showqstat", typeof(String));
            dataTable.Columns.Add("paysum", typeof(String));
            dataTable.Columns.Add("unitid", typeof(String));
            dataTable.Columns.Add("planid", typeof(String));
            dataTable.Columns.Add("winfoid", typeof(String));
            dataTable.Columns.Add("clks", typeof(String));
            dataTable.Columns.Add("shows", typeof(String));
            dataTable.Columns.Add("showword", typeof(String));
            dataTable.Columns.Add("bid", typeof(String));
            dataTable.Columns.Add("unitbid", typeof(String));
            dataTable.Columns.Add("wordid", typeof(String));

            
            foreach (Object item in planid)
            {
                String strPlanUrl = var.PostSyncWordInfo(userid, token, item.ToString());
                ArrayList TempRecordInfo = http.PostData(strPlanUrl, var.SyncInfo(), cookie);
                string strJson = TempRecordInfo[1].ToString();
                WordInfoLevelone wordInfoLevelone = JsonConvert.DeserializeObject<WordInfoLevelone>(strJson);
                WordInfoDataLeveltwo wordInfoDataLeveltwo = JsonConvert.DeserializeObject<WordInfoDataLeveltwo>(wordInfoLevelone.data.ToString());
                List<WordInfoListDataLevelthree> wordInfoListDataLevelthree = JsonConvert.DeserializeObject<List<WordInfoListDataLevelthree>>(wordInfoDataLeveltwo.listData.ToString());
                
                foreach (WordInfoListDataLevelthree wordItem in wordInfoListDataLevelthree)
                {
                    
                    DataRow dataRow = dataTable.NewRow();
                    
                    dataRow["wordstat"] = wordItem.wordstat.ToString();
                    dataRow["showqstat"] = wordItem.showqstat.ToString();

                    dataRow["paysum"] = wordItem.paysum.ToString();

                    dataRow["unitid"] = wordItem.unitid.ToString();

                    dataRow["planid"] = wordItem.planid.ToString();

                    dataRow["winfoid"] = wordItem.winfoid.ToString();

                    dataRow["clks"] = wordItem.clks.ToString();

                    // An empty shows value is stored as "0": shows "" becomes "0", while shows
                    // "12" stays "12".
                    if (wordItem.shows.ToString() == "")
                    {
                       dataRow["shows"] = "0";
                    }
                    else
                    {
                        dataRow["shows"] = wordItem.shows.ToString();
                    }
                        

                    dataRow["showword"] = wordItem.showword.ToString();

                    // A word without its own bid falls back to the unit's bid: bid "" with unitbid
                    // "0.8" stores "0.8" in bid, and unitbid is still copied to its own column
                    // below.
                    if (wordItem.bid.ToString() == "")
                    {
                        dataRow["bid"] = wordItem.unitbid.ToString();
                    }
                    else
                    {
                        dataRow["bid"] = wordItem.bid.ToString();
                    }
                        

                    dataRow["unitbid"] = wordItem.unitbid.ToString();

                    dataRow["wordid"] = wordItem.wordid.ToString();

                    dataTable.Rows.Add(dataRow);
                }
                // Accepted once per plan, so each finished plan's rows are marked Unchanged before
                // the next request.
                dataTable.AcceptChanges();
                TempRecordInfo.Clear();
            }
            return dataTable;
        }


        /// <summary>
        /// Builds the same twelve-column table as SyncWordinfo, with the same empty-shows and bid
        /// fallback rules, from JSON texts already fetched, one per element, such as those from
        /// SyncWordInfoJson; no request is made. A change to the row mapping must be made in both
        /// methods for their tables to match.
        /// </summary>
        public DataTable SyncWordInfoProcessingJson(ArrayList jsonText)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("wordstat", typeof(String));
            dataTable.Columns.Add("showqstat", typeof(String));
            dataTable.Columns.Add("paysum", typeof(String));
            dataTable.Columns.Add("unitid", typeof(String));
            dataTable.Columns.Add("planid", typeof(String));
            dataTable.Columns.Add("winfoid", typeof(String));
            dataTable.Columns.Add("clks", typeof(String));
            dataTable.Columns.Add("shows", typeof(String));
            dataTable.Columns.Add("showword", typeof(String));
            dataTable.Columns.Add("bid", typeof(String));
            dataTable.Columns.Add("unitbid", typeof(String));
            dataTable.Columns.Add("wordid", typeof(String));


            foreach (Object item in jsonText)
            {
                WordInfoLevelone wordInfoLevelone = JsonConvert.DeserializeObject<WordInfoLevelone>(item.ToString());
                WordInfoDataLeveltwo wordInfoDataLeveltwo = JsonConvert.DeserializeObject<WordInfoDataLeveltwo>(wordInfoLevelone.data.ToString());
                List<WordInfoListDataLevelthree> wordInfoListDataLevelthree = JsonConvert.DeserializeObject<List<WordInfoListDataLevelthree>>(wordInfoDataLeveltwo.listData.ToString());

                foreach (WordInfoListDataLevelthree wordItem in wordInfoListDataLevelthree)
                {
                    
                    DataRow dataRow = dataTable.NewRow();

                    dataRow["wordstat"] = wordItem.wordstat.ToString();
                    dataRow["showqstat"] = wordItem.showqstat.ToString();

                    dataRow["paysum"] = wordItem.paysum.ToString();

                    dataRow["unitid"] = wordItem.unitid.ToString();

                    dataRow["planid"] = wordItem.planid.ToString();

                    dataRow["winfoid"] = wordItem.winfoid.ToString();

                    dataRow["clks"] = wordItem.clks.ToString();

                    if (wordItem.shows.ToString() == "")
                    {
                        dataRow["shows"] = "0";
                    }
                    else
                    {
                        dataRow["shows"] = wordItem.shows.ToString();
                    }


                    dataRow["showword"] = wordItem.showword.ToString();

                    if (wordItem.bid.ToString() == "")
                    {
                        dataRow["bid"] = wordItem.unitbid.ToString();
                    }
                    else
                    {
                        dataRow["bid"] = wordItem.bid.ToString();
                    }


                    dataRow["unitbid"] = wordItem.unitbid.ToString();

                    dataRow["wordid"] = wordItem.wordid.ToString();

                    dataTable.Rows.Add(dataRow);
                }
            }

            // Accepted once after all texts, unlike SyncWordinfo, which accepts per plan; the rows
            // end in the same Unchanged state.
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Fetches one plan's word list and returns the raw JSON text unparsed, leaving decoding to
        /// SyncWordInfoProcessingJson.
        /// </summary>
        public string SyncWordInfoJson(String userid, String planid, String token, CookieContainer cookie)
        {
            String strPlanUrl = var.PostSyncWordInfo(userid, token, planid);
            string strJson = http.PostData(strPlanUrl, var.SyncInfo(), cookie)[1].ToString();
            return strJson;
        }

        #endregion


        #region user acct
        public ArrayList SyncUserAcct(string userid, string token, CookieContainer cookie)
        {


            ArrayList TempRecordInfo = http.PostData(var.PostUserAcct(userid, token), var.Balance_url(), cookie);

            string strJson = TempRecordInfo[1].ToString();

            UserAcctLevelone userAcctLevelone = JsonConvert.DeserializeObject<UserAcctLevelone>(strJson);
            UserAcctDataLeveltwo userAcctDataLeveltwo = JsonConvert.DeserializeObject<UserAcctDataLeveltwo>(userAcctLevelone.data.ToString());
            List<UserAcctListDataLevelthree> userAcctListDataLevelthree = JsonConvert.DeserializeObject<List<UserAcctListDataLevelthree>>
                (userAcctDataLeveltwo.listData.ToString());
            TempRecordInfo.Clear();
            foreach (UserAcctListDataLevelthree item in userAcctListDataLevelthree)
            {
                // The list is cleared before each item, so only the last listData entry survives:
                // with two entries the result is the second entry's balance then todaypaysum, and
                // with none the list is empty.
                TempRecordInfo.Clear();
                TempRecordInfo.Add(item.balance.ToString());
                TempRecordInfo.Add(item.todaypaysum.ToString());
            }

            return TempRecordInfo;
        }
        #endregion

       
        #region search price
        /// <summary>
        /// Same per-plan requests as SyncWordinfo but keeps only wordstat and winfoid, in typed
        /// columns. Assigning the strings makes the DataRow convert them, so wordstat "1" is stored
        /// as int 1 and a non-numeric value throws; winfoid uses Int64, so ids beyond the int range
        /// still fit.
        /// </summary>
        public DataTable SyncSearchPrice(String userid,ArrayList planid, String token, CookieContainer cookie)
        {
            
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("wordstat", typeof(int));
            dataTable.Columns.Add("winfoid", typeof(Int64));

            foreach (Object item in planid)
            {
                String strPlanUrl = var.PostSyncWordInfo(userid, token, item.ToString());
                ArrayList TempRecordInfo = http.PostData(strPlanUrl, var.SyncInfo(), cookie);
                string strJson = TempRecordInfo[1].ToString();
                WordInfoLevelone wordInfoLevelone = JsonConvert.DeserializeObject<WordInfoLevelone>(strJson);
                WordInfoDataLeveltwo wordInfoDataLeveltwo = JsonConvert.DeserializeObject<WordInfoDataLeveltwo>(wordInfoLevelone.data.ToString());
                List<WordInfoListDataLevelthree> wordInfoListDataLevelthree = JsonConvert.DeserializeObject<List<WordInfoListDataLevelthree>>(wordInfoDataLeveltwo.listData.ToString());
                foreach (WordInfoListDataLevelthree wordItem in wordInfoListDataLevelthree)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["wordstat"] = wordItem.wordstat.ToString();
                    dataRow["winfoid"] = wordItem.winfoid.ToString();
                    dataTable.Rows.Add(dataRow);
                }
                dataTable.AcceptChanges();
                TempRecordInfo.Clear();
            }
            return dataTable;
        }
        #endregion


        #region 监控相关
        public DataTable SyncMonitorFolderID(String userid, String token, CookieContainer cookie)
        {

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("folderid", typeof(String));
            dataTable.Columns.Add("foldername", typeof(String));

            ArrayList TempRecordInfo = http.PostData(var.PostMonitorID(userid, token), var.SyncMonitorID(), cookie);

            string strJson = TempRecordInfo[1].ToString();

            try
            {
                MonitorIDLevelone monitorIDLevelone = JsonConvert.DeserializeObject<MonitorIDLevelone>(strJson);
                MonitorIDDataLeveltwo monitorIDDataLeveltwo = JsonConvert.DeserializeObject<MonitorIDDataLeveltwo>(monitorIDLevelone.data.ToString());
                // A null listData returns the empty table at once, skipping AcceptChanges, which
                // changes nothing since it has no rows.
                if (monitorIDDataLeveltwo.listData == null)
                {
                    return dataTable;
                }
                List<MonitorIDListDataLevelthree> monitorIDListDataLevelthree = JsonConvert.DeserializeObject<List<MonitorIDListDataLevelthree>>
                    (monitorIDDataLeveltwo.listData.ToString());
                foreach (MonitorIDListDataLevelthree item in monitorIDListDataLevelthree)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["folderid"] = item.folderid.ToString();
                    dataRow["foldername"] = item.foldername.ToString();
                    dataTable.Rows.Add(dataRow);
                }
            }
            catch (System.Exception)
            {

                // Rethrows unchanged, so errors reach the caller with their original stack.
                throw;
            }
            dataTable.AcceptChanges();

            TempRecordInfo.Clear();
            return dataTable;
        }


        /// <summary>
        /// Requests each folder in folderidList in turn; the folderid column is filled from the
        /// input list, not from the response.
        /// </summary>
        public DataTable SyncMonitorFolderItem(String userid, ArrayList folderidList, String token, CookieContainer cookie)
        {
           
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("folderid", typeof(String));
            dataTable.Columns.Add("winfoid", typeof(String));
            dataTable.Columns.Add("planid", typeof(String));
            dataTable.Columns.Add("unitid", typeof(String));

            for (int i = 0; i < folderidList.Count; i++)
            {
                string folderid = folderidList[i].ToString();
                ArrayList TempRecordInfo = http.PostData(var.PostMonitorItem(userid, token,folderid), var.SyncMonitorItem(), cookie);

                string strJson = TempRecordInfo[1].ToString();

                try
                {
                    MonitorItemLevelone monitorItemLevelone = JsonConvert.DeserializeObject<MonitorItemLevelone>(strJson);
                    MonitorItemDataLeveltwo monitorItemDataLeveltwo = JsonConvert.DeserializeObject<MonitorItemDataLeveltwo>(monitorItemLevelone.data.ToString());
                    List<MonitorItemListDataLevelthree> monitorItemListDataLevelthree = JsonConvert.DeserializeObject<List<MonitorItemListDataLevelthree>>
                        (monitorItemDataLeveltwo.listData.ToString());

                    
                    foreach (MonitorItemListDataLevelthree item in monitorItemListDataLevelthree)
                    {
                        DataRow dataRow = dataTable.NewRow();

                        dataRow["folderid"] = folderid;
                        dataRow["winfoid"] = item.winfoid.ToString();
                        dataRow["planid"] = item.planid.ToString();
                        dataRow["unitid"] = item.unitid.ToString();
                        
                        dataTable.Rows.Add(dataRow);
                    }

                }
                catch (System.Exception)
                {
                    // A folder whose response fails to parse is skipped, which also skips its
                    // AcceptChanges and Clear; rows already added for it before the failure stay
                    // in the table and are accepted with the next folder that succeeds.
                    continue;
                }
                dataTable.AcceptChanges();
                TempRecordInfo.Clear();
            }
            return dataTable;
        }

        #endregion


        #region 关键词相关
        /// <summary>
        /// Returns the word of each result item in the first group only; any further groups in the
        /// response are ignored.
        /// </summary>
        public ArrayList SyncSearchKeyWordMore(String userid, string token, string keyword, CookieContainer cookie)
        {
            ArrayList TempInfo = new ArrayList();

            ArrayList TempRecordInfo = http.PostData(var.PostRequestKeyWord(userid, token, keyword), var.RequestKeyWord_url(), cookie);

            string strJson = TempRecordInfo[1].ToString();

            try
            {
                SearchKeyWordLevelone searchKeyWordLevelone = JsonConvert.DeserializeObject<SearchKeyWordLevelone>(strJson);
                // Writes the raw status to the console on every call; this does not change the
                // result.
                System.Console.WriteLine("Status:" + searchKeyWordLevelone.status);
                SearchKeyWordLeveltwo searchKeyWordLeveltwo = JsonConvert.DeserializeObject<SearchKeyWordLeveltwo>(searchKeyWordLevelone.data.ToString());
                // group is re-parsed as a JArray and its first element turned into a JObject and
                // then into the model; an empty group array makes jsonArray[0] throw, which the
                // catch rethrows.
                JArray jsonArray = JArray.Parse(searchKeyWordLeveltwo.group.ToString());
                JObject jsonObject = JObject.Parse(jsonArray[0].ToString());
                SearchKeyWordLevelthree searchKeyWordLevelthree = JsonConvert.DeserializeObject<SearchKeyWordLevelthree>(jsonObject.ToString());
                List<SearchKeyWordLevelfour> resultitemLevelfour = JsonConvert.DeserializeObject<List<SearchKeyWordLevelfour>>(searchKeyWordLevelthree.resultitem.ToString());
                TempInfo.Clear();
                foreach (SearchKeyWordLevelfour item in resultitemLevelfour)
                {
                    TempInfo.Add(item.word);
                }

            }
            catch (System.Exception)
            {

                throw;
            }
            return TempInfo;
        }
        #endregion
        


    }
}
