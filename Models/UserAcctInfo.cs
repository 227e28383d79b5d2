/*
 * Models account level data in three classes: an outer class with status, error code and untyped
 * data, a middle class with untyped listData, and a row of balance, budget and spend fields. The
 * levels are joined only by object fields, so a caller converts each one.
 */
namespace Models
{
    /// <summary>
    /// 账户下账户级别信息
    /// </summary>
    public class UserAcctLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    /// <summary>
    /// 账户下账户级别信息
    /// </summary>
    public class UserAcctDataLeveltwo
    {
        public object listData { get; set; }
    }


    /// <summary>
    /// 账户下账户级别信息
    /// </summary>
    public class UserAcctListDataLevelthree
    {
        public string weekbudget { get; set; }
        public string bgttype { get; set; }
        public string userstat { get; set; }
        /// <summary>
        /// balance, the budgets and todaypaysum are strings, so they must be parsed before any
        /// arithmetic; an empty value is kept as given.
        /// </summary>
        public string balance { get; set; }
        public string daysconsumable { get; set; }
        public string wbudget { get; set; }
        public string wregion { get; set; }
        public string todaypaysum { get; set; }
    }
}
