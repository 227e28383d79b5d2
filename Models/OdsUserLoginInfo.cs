/*
 * Models a login reply: status, info and an untyped data payload, plus a separate class of
 * per-user fields such as last login IP, end time and point, all kept as strings.
 */
namespace Models
{
    public class OdsuserloginLevellone
    {
        public string status { get; set; }

        public string info { get; set; }

        public object data { get; set; }
    }

    public class OdsuserloginLeveltwo
    {
        public string baidu_user { get; set; }

        public string userstatus { get; set; }

        public string lastlogin_ip { get; set; }

        public string lastlogion_time { get; set; }

        public string end_time { get; set; }

        public string point { get; set; }
    }
}
