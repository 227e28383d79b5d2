/*
 * Holds endpoint addresses and request bodies that the Business layer sends to the remote
 * advertising service, its login server and two report back ends. Getter methods return fixed
 * URLs, some with a user id, user name or keyword appended as-is. Most Post* methods build form
 * bodies of the shape userid=…&token=…&params=<JSON>, which HttpClass.PostData then sends as ASCII
 * bytes. Four of them URL-encode the JSON params with UTF-8, three append it raw, and the keyword
 * body encodes only the query text. The class keeps no state, so one instance can be shared and
 * its methods called in any order.
 */
using System;
using System.Text;

namespace Business
{
    /// <summary>
    /// Every method only concatenates literals with its arguments and checks nothing; a null
    /// argument is concatenated as an empty string rather than throwing.
    /// </summary>
    public class DefinedVar
    {
        /// <summary>
        /// Start page that LoginBLL.Pic requests first, so the cookie container holds session
        /// cookies before the captcha image is fetched.
        /// </summary>
        public string Main_url()
        {
            string url = "http://www2.baidu.com";
            return url;

        }
        /// <summary>
        /// Captcha image address; Pic requests it with the container filled by the Main_url
        /// request, so this request carries that session's cookies.
        /// </summary>
        public string Verification_url()
        {
            string url = "http://cas.baidu.com/?action=image";
            return url;
        }
        /// <summary>
        /// The user name is appended to the path without URL encoding, and Auth_Domain does the
        /// same, so callers must pass a value already safe in a URL path.
        /// </summary>
        public string Auth_url(string username)
        {
            string url_start = "http://203.0.113.10/Web/Admin/index.php/Baidu/serverinfo/id/";
          

            return url_start + username;
        }
        public string Auth_Domain(string username)
        {
            string url_start = "http://203.0.113.10/Web/Admin/index.php/Baidu/domaininfo/id/";

            return url_start + username;
        }
    
        public string Login_url()
        {
            string url = "https://cas.baidu.com/?action=login";
            return url;
        }
        public string Login_uid()
        {
            string url = "http://cas.baidu.com/?action=check&appid=3&u=http%3A%2F%2Fwww2.baidu.com%2F&fromLogin=1";
            return url;
        }
        public string Quest_url()
        {
            // The u parameter nests a redirect whose own u value is encoded a second time (%253A
            // is %3A encoded again), so each redirect hop decodes one level; the layers must be
            // edited together.
            string url = "https://cas.baidu.com/?module=front&controller=sc&action=scQuestion&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Fwww2.baidu.com%252F%26fromLogin%3D1";
            return url;
        }

        public string Quest_phone_sms_url()
        {
            string url = "https://cas.baidu.com/?modules=front&controller=sc&action=smsSend&b1358178853867=1";
            return url;
        }
        /// <summary>
        /// The user id lands after the innermost, twice-encoded redirect text, as the value of its
        /// userid parameter; a value with reserved characters would not get the two encoding levels
        /// the surrounding text has.
        /// </summary>
        public string Quest_phone_html_url(string userid)
        {
            string url = "https://cas.baidu.com/?module=front&controller=sc&action=smsValidate&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Ffengchao.baidu.com%252Fnirvana%252Fmain.html%253Fuserid%253D" + userid;
            return url;
        }
        
        public string Quest_phone_sms_auth_url()
        {
            string url = "https://cas.baidu.com/?module=front&controller=sc&action=smsValidate&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Fwww2.baidu.com%252F%26fromLogin%3D1";
            return url;
        }

        public string RequestKeyWord_url()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/kr/word";
            return url;
        }

        /// <summary>
        /// The same id fills both query parameters; e.g. "42" ends the URL with
        /// uid=42&amp;userid=42.
        /// </summary>
        public string Usertype_url(string userid)
        {
            string url = "http://fengchao.baidu.com/indexAction.do?uid=";
            string url1 = "&userid=";
            return url + userid + url1 + userid;
        }
        /// <summary>
        /// Balance_url, Totalpaysum_url and SyncInfo return the same endpoint string, so changing
        /// one of them does not change the others.
        /// </summary>
        public string Balance_url()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return url;
        }
        public string Totalpaysum_url()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return url;
        }
        public string BackSearch_url()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/Preview";
            return url;
        }
        /// <summary>
        /// The keyword is not URL-encoded here, so spaces, '&amp;' or non-ASCII text must be
        /// encoded by the caller or they break the wd parameter.
        /// </summary>
        public string FrontSearch_url(string keyword)
        {
            string url = "http://www.baidu.com/s?wd=" + keyword;
            return url;
        }
        public string SyncPlanUnit()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/accounttree/childrennodes";
            return url;
        }
        public string SyncInfo()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return url;
        }
        public string SyncMonitorID()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/avatar/monifolders";
            return url;
        }
        public string SyncMonitorItem()
        {
            string url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/avatar/moniwords";
            return url;
        }
        public string domain_auth(string userId)
        {
            return "http://www2.baidu.com/user/user_edit.php?fromFC=1&uid=" + userId;
        }
        public string Odsuser_auth(string userName)
        {
            string url = "http://www.report-center.example/HD/index.php/Odsuserlogin/getuserlogin/baidu_user/" + userName;
            return url;
        }
        public string Odsuser()
        {
            string url = " http://www.report-center.example/HD/Index.php/Odsuserchangeinfo/callback";
            return url;
        }
        /// <summary>
        /// Joins the five values in argument order with '@' and escapes nothing, so an '@' inside a
        /// value cannot be told apart from a separator; e.g. ("a","3","t1","t2","x") gives
        /// content=a@3@t1@t2@x.
        /// </summary>
        public string PostOdsuser(string baidu_user, string change_count, string change_time, string time, string chang_type)
        {
            string postdata = "content=" + baidu_user + "@" + change_count + "@" + change_time + "@" + time + "@" + chang_type;
            return postdata;
        }
        public string PostSyncWordInfo(string userid, string token,string planid)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // planid goes unquoted inside the JSON array, so callers pass one id or a
            // comma-separated list: "12,34" gives "planid":[12,34], and an empty string gives an
            // empty array. The limit is sent as the string "100000".
            string postData = "{\"limit\":\"100000\",\"endtime\":\"\",\"starttime\":\"\",\"level\":\"wordinfo\",\"condition\":{\"planid\":[" + planid + "]},\"fields\":[\"showword\",\"wordstat\",\"bid\",\"showqstat\",\"clks\",\"paysum\",\"shows\",\"winfoid\",\"unitid\",\"planid\",\"unitbid\",\"wordid\"]}";
            // Only the JSON is encoded; userid and token are concatenated raw and must already be
            // URL-safe. The encoded output is pure ASCII, which the ASCIIEncoding in
            // HttpClass.PostData needs.
            string encodePostData = System.Web.HttpUtility.UrlEncode(postData, Encoding.GetEncoding("utf-8"));
            string postallData = postUrl + encodePostData;
            
            return postallData;
        }
        public string PostSyncUnitInfo(string userid, string token)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // Unlike the word queries this one sets no condition, only limit, level and the three
            // fields.
            string postData = "{\"limit\":\"100000\",\"endtime\":\"\",\"starttime\":\"\",\"level\":\"unitinfo\",\"fields\":[\"unitname\",\"unitid\",\"planid\"]}";
            string encodePostData = System.Web.HttpUtility.UrlEncode(postData, Encoding.GetEncoding("utf-8"));
            string postallData = postUrl + encodePostData;
            return postallData;
        }
        public string PostSyncPlanInfo(string userid, string token)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // Unlike the word and unit bodies, this one sets no limit field.
            string postData = "{\"endtime\":\"\",\"starttime\":\"\",\"level\":\"planinfo\",\"fields\":[\"planname\",\"planid\"]}";
            string encodePostData = System.Web.HttpUtility.UrlEncode(postData, Encoding.GetEncoding("utf-8"));
            string postallData = postUrl + encodePostData;
            return postallData;
        }
        public string PostSearchPriceWordInfo(string userid, string token, string planid)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // Same query and encoding as PostSyncWordInfo, but it asks only for wordstat and
            // winfoid.
            string postData = "{\"limit\":\"100000\",\"endtime\":\"\",\"starttime\":\"\",\"level\":\"wordinfo\",\"condition\":{\"planid\":[" + planid + "]},\"fields\":[\"wordstat\",\"winfoid\"]}";
            string encodePostData = System.Web.HttpUtility.UrlEncode(postData, Encoding.GetEncoding("utf-8"));
            string postallData = postUrl + encodePostData;
            return postallData;
        }
        public string PostUserAcct(string userid, string token)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            string postData = "{\"level\":\"useracct\",\"fields\":[\"userstat\",\"balance\",\"daysconsumable\",\"todaypaysum\",\"bgttype\",\"wbudget\",\"weekbudget\",\"wregion\"]}";
            // This JSON is appended without URL encoding, unlike the bodies above; it contains
            // only ASCII characters, so PostData's ASCII conversion keeps it intact.
            string postallData = postUrl + postData;

            return postallData;
        }
        public string PostMonitorID(string userid, string token)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // An empty condition object, so no folder filter is sent, unlike PostMonitorItem.
            string postData = "{\"endtime\":\"\",\"starttime\":\"\",\"condition\":{},\"fields\":[\"folderid\",\"foldername\",\"fstat\",\"moniwordcount\",\"clks\",\"shows\",\"paysum\"]}";
            string postallData = postUrl + postData;

            return postallData;
        }
        public string PostMonitorItem(string userid, string token,string folderid)
        {
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            // folderid is placed unquoted in the array like planid above, so a comma-separated
            // list such as "5,6" selects several folders.
            string postData = "{\"endtime\":\"\",\"starttime\":\"\",\"condition\":{\"folderid\":["+folderid+"]},\"fields\":[\"showword\",\"unitname\",\"planname\",\"wordstat\",\"bid\",\"wmatch\",\"showqstat\",\"clks\",\"paysum\",\"shows\",\"trans\",\"avgprice\",\"clkrate\",\"showpay\",\"wurl\",\"winfoid\",\"unitid\",\"planid\",\"unitbid\",\"wordid\",\"pausestat\",\"shadow_wurl\",\"wctrl\"]}";
            string postallData = postUrl + postData;
            
            return postallData;
        }


        public string PostRequestKeyWord(string userid, string token, string keyword)
        {
            // Only the keyword is URL-encoded (UTF-8) before it goes inside the JSON string: a
            // space becomes '+', a quote becomes %22 and each non-ASCII character becomes %XX
            // triplets, so the JSON stays valid and the ASCII body built in PostData loses
            // nothing.
            keyword = System.Web.HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding("utf-8"));
            string postUrl = "userid=" + userid + "&token=" + token + "&params=";
            string postData = "{\"entry\":\"kr_tools\",\"query\":\""+keyword+"\",\"rgfilter\":1,\"device\":0,\"querytype\":1}";
            string postallData = postUrl + postData;

            return postallData;
        }

    }
}
