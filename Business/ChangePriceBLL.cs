/*
 * Splits keyword id lists into three public lists for parallel work and forwards rank, price, flag
 * and state reads and updates to ChangePriceData unchanged. Manual changes use one set of lists
 * and timed runs use a separate set, so filling one never disturbs the other. Callers read the
 * public lists after a sorting call returns. The sorting methods always return true.
 */
using Models;
using DataAccess;
using System.Data;
using System.Collections;
using System.Windows.Forms;


namespace Business
{
    public class ChangePriceBLL
    {
        SearchKeyword se = new SearchKeyword();
        ChangePrice changeprice = new ChangePrice();
        ChangePriceData changData = new ChangePriceData();
        /// <summary>
        /// These lists are the output of ChangepriceSortingList. Each sort replaces their contents.
        /// </summary>
        public ArrayList ChangepriceList1 = new ArrayList();
        public ArrayList ChangepriceList2 = new ArrayList();
        public ArrayList ChangepriceList3 = new ArrayList();

        private int threadNum;
        public bool ChangepriceSortingList(ArrayList winfoid, int threadNum)
        {
            // Clearing first stops ids from an earlier sort from being handled a second time.
            ChangepriceList1.Clear();
            ChangepriceList2.Clear();
            ChangepriceList3.Clear();
            for (int i = 0; i < winfoid.Count; i++)
            {
                // Position i goes to list (i+1)%3. With five ids, indexes 0 and 3 land in
                // ChangepriceList2, indexes 1 and 4 in ChangepriceList3, and index 2 in
                // ChangepriceList1, so the list sizes differ by at most one.
                int j = (i + 1) % 3;
                if (j == 0)
                    ChangepriceList1.Add(winfoid[i]);
                if (j == 1)
                    ChangepriceList2.Add(winfoid[i]);
                if (j == 2)
                    ChangepriceList3.Add(winfoid[i]);
            }
            return true;
        }

        /// <summary>
        /// This is the same three-way split, kept separate for the timer-driven run.
        /// </summary>
        public ArrayList autoTimerChangepriceList1 = new ArrayList();
        public ArrayList autoTimerChangepriceList2 = new ArrayList();
        public ArrayList autoTimerChangepriceList3 = new ArrayList();

        private int timerThreadNum;

        public bool AutoTimerChangepriceSortingList(ArrayList winfoid, int timerThreadNum)
        {
            autoTimerChangepriceList1.Clear();
            autoTimerChangepriceList2.Clear();
            autoTimerChangepriceList3.Clear();
            for (int i = 0; i < winfoid.Count; i++)
            {
                // The mapping is the same as above: index 2 goes to autoTimerChangepriceList1,
                // index 0 to list 2 and index 1 to list 3.
                int j = (i + 1) % 3;
                if (j == 0)
                    autoTimerChangepriceList1.Add(winfoid[i]);
                if (j == 1)
                    autoTimerChangepriceList2.Add(winfoid[i]);
                if (j == 2)
                    autoTimerChangepriceList3.Add(winfoid[i]);
            }
            return true;
        }

        private DataTable dtWinfoid = new DataTable();
        /// <summary>
        /// 根据winfoid查询
        /// </summary>
        public DataTable Selecte_winfoid(string user_db, string winfoid)
        {
            // The last lookup stays in dtWinfoid until the next call replaces it.
            dtWinfoid = changData.Selecte_winfoid(user_db, winfoid);
            return dtWinfoid;
        }

        /// <summary>
        /// 线程改价
        /// </summary>
        public void ThreadChangeprice()
        {
        }


        /// <summary>
        /// 更新排名和价格
        /// </summary>
        public void Update_Price(string user_db, string winfoid, int Rank, double changePrice)
        {
            changData.Update_Price(user_db, winfoid, Rank, changePrice);
        }

        /// <summary>
        /// 更新排名
        /// </summary>
        public void Update_Rank(string user_db, string winfoid, int Rank)
        {
            changData.Update_Rank(user_db, winfoid, Rank);
        }

        /// <summary>
        /// 更新改价降速标志
        /// </summary>
        public void UpdatePercentFlag(string user_db, int Rank, double changePrice, string nowDate, double upPercent, string winfoid)
        {
            // Unlike UpdateFlag, this also passes upPercent. Both methods take the time as a
            // preformatted string.
            changData.UpdatePercentFlag(user_db, Rank, changePrice, nowDate, upPercent, winfoid);
        }

        /// <summary>
        /// 更新改价固定时间标志
        /// </summary>
        public void UpdateFlag(string user_db, int Rank, double changePrice, string nowDate, string winfoid)
        {
            changData.UpdateFlag(user_db, Rank, changePrice, nowDate, winfoid);
        }

        public void UpdateState(string user_db, string winfoid, int state)
        {
            changData.UpdateState(user_db, winfoid, state);
        }

        public void Updata_WordinfoPrice(string user_db, string winfoid, double Price)
        {
            changData.Updata_WordinfoPrice(user_db, winfoid, Price);
        }

        public void OnlyUpdate_Price(string user_db, string winfoid, double Price)
        {
            changData.OnlyUpdate_Price(user_db, winfoid, Price);
        }

        /// <summary>
        /// 将所有的排名状态置flag
        /// </summary>
        public void AllUpdateSate(string user_db, int flag)
        {
            changData.AllUpdateSate(user_db, flag);
        }
    }
}
