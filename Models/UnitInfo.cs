/*
 * Models unit level data in three classes: an outer class with status, error code and untyped
 * data, a middle class with untyped listData, and a row of unit fields. Nothing links the levels
 * by type, so the caller converts data to the middle class and listData to rows.
 */
namespace Models
{
    /// <summary>
    /// 账户下推广单元级别信息
    /// </summary>
    public class UnitInfoLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    /// <summary>
    /// 账户下推广单元级别信息
    /// </summary>
    public class UnitInfoDataLeveltwo
    {
        public object listData { get; set; }
    }


    /// <summary>
    /// 账户下推广单元级别信息
    /// </summary>
    public class UnitInfoListDataLevelthree
    {
        /// <summary>
        /// Each row carries both unitid and planid with their names. All fields are strings, so
        /// unitbid, avgprice and the other figures must be parsed before arithmetic.
        /// </summary>
        public string unitid { get; set; }
        public string clks { get; set; }
        public string planname { get; set; }
        public string paysum { get; set; }
        public string clkrate { get; set; }
        public string allnegativecnt { get; set; }
        public string unitname { get; set; }
        public string planid { get; set; }
        public string unitstat { get; set; }
        public string showpay { get; set; }
        public string unitbid { get; set; }
        public string pausestat { get; set; }
        public string shows { get; set; }
        public string avgprice { get; set; }
        public string trans { get; set; }
    }
}
