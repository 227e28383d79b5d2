/*
 * Models plan level data in three classes: an outer class with status, error code and untyped
 * data, a middle class whose listData is untyped, and a row of plan fields. Both links between
 * levels are object, so the row class is reached only when a caller converts each level by hand.
 */
namespace Models
{
    /// <summary>
    /// 账户下推广计划级别信息
    /// </summary>
    public class PlanInfoLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    /// <summary>
    /// 账户下推广计划级别信息
    /// </summary>
    public class PlanInfoDataLeveltwo
    {
        public object listData { get; set; }
    }


    /// <summary>
    /// 账户下推广计划级别信息
    /// </summary>
    public class PlanInfoListDataLevelthree
    {
        /// <summary>
        /// Ids, budgets, names and figures are all strings here. Any numeric use needs parsing
        /// first, and dividing paysum by clks also needs a check for a zero clks value.
        /// </summary>
        public string planstat { get; set; }
        public string trans { get; set; }
        public string cprostat { get; set; }
        public string avgprice { get; set; }
        public string allnegativecnt { get; set; }
        public string wregion { get; set; }
        public string planid { get; set; }
        public string wbudget { get; set; }
        public string clkrate { get; set; }
        public string shows { get; set; }
        public string cproprice { get; set; }
        public string allipblackcnt { get; set; }
        public string planname { get; set; }
        public string paysum { get; set; }
        public string pausestat { get; set; }
        public string showpay { get; set; }
        public string clks { get; set; }
        public string showprob { get; set; }
    }
}
