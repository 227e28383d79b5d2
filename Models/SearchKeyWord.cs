/*
 * Models a keyword search reply in four classes: an outer class with status, error code and object
 * data, a query level with group, attr and log id, a level holding resultitem, and a row per word
 * with index, pv and weight. Group, attr and resultitem are object, so callers move between levels
 * themselves.
 */
namespace Models
{
    public class SearchKeyWordLevelone
    {
        public string status { get; set; }

        public string errorCode { get; set; }

        public object data { get; set; }
    }

    public class SearchKeyWordLeveltwo
    {
        public object group { get; set; }

        public string query { get; set; }

        public object attr { get; set; }

        public string actaulquerytype { get; set; }

        public string logid { get; set; }

        public string recquerytype { get; set; }
    }

    public class SearchKeyWordLevelthree
    {
        public object resultitem { get; set; }
    }

    public class SearchKeyWordLevelfour
    {
        public string index { get; set; }
        /// <summary>
        /// attr_index is the only field in this row typed object, so its shape depends entirely on
        /// whatever fills it.
        /// </summary>
        public object attr_index { get; set; }
        public string word { get; set; }
        public string pv_trend_month { get; set; }
        public string wordid { get; set; }
        public string kwc { get; set; }
        public string total_weight { get; set; }
        public string pv { get; set; }
    }
}
