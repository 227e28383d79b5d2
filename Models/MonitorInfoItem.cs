/*
 * Models monitored item data in three levels: an outer class with status, error code and an object
 * payload, a middle class holding an object listData, and a flat row per item. The row holds word,
 * unit and plan fields with their figures. Because data and listData are typed object, no level
 * leads to the next by type. Any conversion between levels is left to callers.
 */
namespace Models
{
    public class MonitorItemLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    public class MonitorItemDataLeveltwo
    {
        public object listData { get; set; }
    }


    /// <summary>
    /// 账户下关监控文件夹
    /// </summary>
    public class MonitorItemListDataLevelthree
    {
        /// <summary>
        /// Every field in this row is a string, including figures such as bid, avgprice, paysum and
        /// shows, so callers must parse them before comparing or summing; an empty or non-numeric
        /// value is stored as is.
        /// </summary>
        public string showword { get; set; }
        public string bid { get; set; }
        public string avgprice { get; set; }
        public string unitname { get; set; }
        public string paysum { get; set; }
        public string trans { get; set; }
        public string pausestat { get; set; }
        public string unitbid { get; set; }
        public string wmatch { get; set; }
        public string wurl { get; set; }
        public string wordstat { get; set; }
        public string shows { get; set; }
        public string winfoid { get; set; }
        public string showqstat { get; set; }
        public string clks { get; set; }
        public string wctrl { get; set; }
        public string unitid { get; set; }
        public string clkrate { get; set; }
        public string wordid { get; set; }
        public string planname { get; set; }
        public string planid { get; set; }
        public string showpay { get; set; }
    }
}
