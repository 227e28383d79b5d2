/*
 * Carries a status, an error message and a data payload, each as a plain string.
 */
namespace Models
{
    public class MoblieLevellone
    {
        public string status { get; set; }

        public string errmsg { get; set; }

        public string data { get; set; }
    }
}
