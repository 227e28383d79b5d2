/*
 * Starts the login flow by fetching a captcha image inside a fresh session. Pic first GETs the
 * start page through HttpClass, which fills mainCookie with session cookies. It then requests the
 * captcha image with that same container and hands back the raw response stream.
 */
using System;
using System.Net;
using System.Collections;
using System.IO;
using Models;
using DataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Threading;
namespace Business
{
    public class LoginBLL
    {
        string userId;
        string domain_url = null;
        /// <summary>
        /// The two containers start as separate objects, but after Pic captchaCookie refers to the
        /// same object as mainCookie, because GetHtmlData returns the container it was given.
        /// </summary>
        private CookieContainer mainCookie = new CookieContainer();
        private CookieContainer captchaCookie = new CookieContainer();
        private CookieContainer ff = new CookieContainer();
        private CookieContainer xx = new CookieContainer();
        HttpClass http = new HttpClass();
        string tToken;
        int login_flag = 0;
        int yzm_flag = 0;
        DefinedVar var = new DefinedVar();
        string path_db;
        string init_db;
        string user_db; 
        public Stream Pic()
        {
        
            ArrayList list = http.GetHtmlData(var.Main_url(),mainCookie);
            captchaCookie = (CookieContainer)list[0];
            GC.Collect();
            HttpWebRequest req1 = WebRequest.Create(var.Verification_url()) as HttpWebRequest;
            req1.Proxy = null;
            req1.Accept = "*/*";
            req1.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            req1.Referer = "";
            // 300000 ms is a five-minute timeout, much longer than HttpClass's 5000 ms.
            req1.Timeout = 300000;
            req1.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
            req1.Method = "GET";
            req1.KeepAlive = false;
            req1.ProtocolVersion = HttpVersion.Version10;
            req1.CookieContainer = captchaCookie;
            // No retry here: a network error or error status throws out of Pic. The stream is
            // returned unread, so the caller must read and close it to release the response.
            HttpWebResponse respons1 = (HttpWebResponse)req1.GetResponse();
    
            if (respons1.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return respons1.GetResponseStream();
            }
            else
            {
                return respons1.GetResponseStream();
            
            }

        }
    }
}
