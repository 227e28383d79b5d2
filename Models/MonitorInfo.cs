/*
 * Models monitor folder data in three levels: an outer class with status, error code and an object
 * payload, a middle class whose listData is also object, and a flat row of string fields per
 * folder. Nothing in these types links one level to the next, so callers must convert data and
 * listData themselves.
 */
namespace Models
{
    public class MonitorIDLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    public class MonitorIDDataLeveltwo
    {
        public object listData { get; set; }
    }


    /// <summary>
    /// 账户下关监控文件夹
    /// </summary>
    public class MonitorIDListDataLevelthree
    {
        public string moniwordcount { get; set; }
        public string shows { get; set; }
        public string paysum { get; set; }
        public string fstat { get; set; }
        public string foldername { get; set; }
        public string folderid { get; set; }
        public string clks { get; set; }
    }
}
