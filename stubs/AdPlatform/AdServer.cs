// Stand-in for the ad platform's servers (www2 main page and captcha, request.ajax, the search
// page), the report centre and the update server. It holds the account of account.json and answers
// from it; MOD/keyword changes a bid, which moves that keyword's ads on the preview and search pages.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdPlatform
{
    public class AdServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly JObject account;
        readonly string folder;

        /// <summary>What the change-log callback was sent, in order.</summary>
        public readonly List<string> Changes = new List<string>();

        public AdServer(int port, string folder)
        {
            this.folder = folder;
            account = JObject.Parse(File.ReadAllText(Path.Combine(folder, "account.json")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            new AdServer(port, AppDomain.CurrentDomain.BaseDirectory).Start();
            Console.WriteLine("ad-platform stand-in on http://127.0.0.1:" + port + "/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new System.Threading.Thread(delegate ()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    lock (account)
                    {
                        Answer(context);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string raw = request.RawUrl;
            int q = raw.IndexOf('?');
            string path = (q < 0 ? raw : raw.Substring(0, q)).ToLower();
            string query = q < 0 ? "" : raw.Substring(q + 1);
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string type = "text/html; charset=utf-8";
            byte[] answer;
            if (path == "/www2.baidu.com/")
            {
                context.Response.AppendHeader("Set-Cookie", "BAIDUID=" + Guid.NewGuid().ToString("N") + "; path=/");
                answer = Encoding.UTF8.GetBytes("<html><body>www2</body></html>");
            }
            else if (path == "/cas.baidu.com/")
            {
                type = "image/png";
                answer = Captcha();
            }
            else if (path == "/fengchao.baidu.com/nirvana/request.ajax" && HttpUtility.ParseQueryString(body)["userid"] != (string)account["userid"])
            {
                // not this account's session: the login page
                answer = Encoding.UTF8.GetBytes("<html><body>登录已过期，请重新登录</body></html>");
            }
            else if (path == "/fengchao.baidu.com/nirvana/request.ajax")
            {
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                string action = HttpUtility.ParseQueryString(query)["path"] ?? form["path"];
                JObject param = JObject.Parse(form["params"] ?? "{}");
                answer = Encoding.UTF8.GetBytes(action == "GET/Preview"
                    ? SearchPage(HttpUtility.UrlDecode((string)param["keyword"], Encoding.UTF8))
                    : Ajax(action, param).ToString(Formatting.None));
            }
            else if (path == "/www.baidu.com/s")
            {
                answer = Encoding.UTF8.GetBytes(SearchPage(HttpUtility.ParseQueryString(query, Encoding.GetEncoding("gb2312"))["wd"]));
            }
            else if (path.StartsWith("/www.report-center.example/hd/index.php/odsuserlogin/getuserlogin/"))
            {
                answer = Encoding.UTF8.GetBytes("{\"status\":\"400\",\"info\":\"licence refused\",\"data\":null}");
            }
            else if (path == "/www.report-center.example/hd/index.php/odsuserchangeinfo/callback")
            {
                Changes.Add(HttpUtility.ParseQueryString(body)["content"]);
                answer = Encoding.UTF8.GetBytes("{\"status\":\"1\"}");
            }
            else if (path == "/update/update.xml")
            {
                type = "text/xml";
                answer = File.ReadAllBytes(Path.Combine(folder, "update.xml"));
            }
            else if (path == "/update/update_intelligent.rar")
            {
                type = "application/octet-stream";
                answer = Archive();
            }
            else
            {
                context.Response.StatusCode = 404;
                answer = new byte[0];
            }
            context.Response.ContentType = type;
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        JObject Ajax(string action, JObject param)
        {
            List<JObject> rows;
            switch (action)
            {
                case "GET/material":
                    rows = Material((string)param["level"], param["condition"]);
                    break;
                case "GET/avatar/monifolders":
                    rows = account["folders"].Select(f => WithCounts((JObject)f)).ToList();
                    break;
                case "GET/avatar/moniwords":
                    rows = param["condition"]["folderid"].SelectMany(id => Words((string)id)).ToList();
                    break;
                case "GET/kr/word":
                    string word = (string)param["query"];
                    JArray ideas = new JArray(account["ideaSuffixes"].Select(s => new JObject { { "word", word + s } }));
                    return Ok(new JObject { { "query", word }, { "group", new JArray(new JObject { { "resultitem", ideas } }) } });
                case "MOD/keyword":
                    JToken found = account["words"].FirstOrDefault(w => (string)w["winfoid"] == (string)param["winfoid"][0]);
                    if (found == null)
                    {
                        return new JObject { { "status", 400 }, { "errorCode", new JObject { { "code", 1001 }, { "message", "no such keyword" } } } };
                    }
                    found["bid"] = (string)param["items"]["bid"];
                    return Ok(new JObject { { "winfoid", found["winfoid"] } });
                default:
                    return new JObject { { "status", 404 } };
            }
            return Ok(new JObject { { "listData", new JArray(rows.Select(r => Fields(r, param["fields"]))) } });
        }

        static JObject Ok(JObject data)
        {
            return new JObject { { "status", 200 }, { "data", data } };
        }

        /// <summary>The fields the request asks for, "" for those the row lacks.</summary>
        static JObject Fields(JObject row, JToken fields)
        {
            JObject answer = new JObject();
            foreach (JToken field in fields ?? new JArray())
            {
                answer[(string)field] = row[(string)field] ?? "";
            }
            return answer;
        }

        List<JObject> Material(string level, JToken condition)
        {
            switch (level)
            {
                case "planinfo":
                    return account["plans"].Cast<JObject>().ToList();
                case "unitinfo":
                    return account["units"].Cast<JObject>().ToList();
                case "wordinfo":
                    JToken plans = condition == null ? null : condition["planid"];
                    return WordRows().Where(w => plans == null || plans.Any(p => (string)p == (string)w["planid"])).ToList();
                default:
                    return new List<JObject> { new JObject { { "balance", account["balance"] }, { "todaypaysum", account["todaypaysum"] }, { "userstat", "1" } } };
            }
        }

        /// <summary>The keywords, each with its unit's and plan's ids, names and the unit's bid.</summary>
        IEnumerable<JObject> WordRows()
        {
            foreach (JObject word in account["words"])
            {
                JObject row = (JObject)word.DeepClone();
                JToken unit = account["units"].First(u => (string)u["unitid"] == (string)word["unitid"]);
                row["planid"] = unit["planid"];
                row["unitname"] = unit["unitname"];
                row["unitbid"] = unit["unitbid"];
                row["planname"] = account["plans"].First(p => (string)p["planid"] == (string)unit["planid"])["planname"];
                yield return row;
            }
        }

        List<JObject> Words(string folderid)
        {
            JToken folder = account["folders"].FirstOrDefault(f => (string)f["folderid"] == folderid);
            return folder == null ? new List<JObject>() : WordRows().Where(w => folder["winfoids"].Any(id => (string)id == (string)w["winfoid"])).ToList();
        }

        JObject WithCounts(JObject folder)
        {
            List<JObject> words = Words((string)folder["folderid"]);
            JObject row = (JObject)folder.DeepClone();
            row["moniwordcount"] = words.Count.ToString();
            row["shows"] = words.Sum(w => Number(w["shows"])).ToString();
            row["clks"] = words.Sum(w => Number(w["clks"])).ToString();
            row["paysum"] = words.Sum(w => Number(w["paysum"])).ToString("0.00");
            return row;
        }

        static double Number(JToken value)
        {
            double number;
            return double.TryParse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        /// <summary>
        /// The result page for a keyword: its ads ordered by bid, the first three as left-side tables
        /// (id 3001...), the rest as right-side bdfs blocks under a title in the first table, then the plain results.
        /// </summary>
        string SearchPage(string keyword)
        {
            var ads = account["competitors"].Where(c => c["bids"][keyword] != null)
                .Select(c => new { domain = (string)c["domain"], title = (string)c["title"], bid = (double)c["bids"][keyword] }).ToList();
            foreach (JObject word in WordRows().Where(w => (string)w["showword"] == keyword))
            {
                string bid = (string)word["bid"];
                ads.Add(new { domain = (string)account["domain"], title = keyword, bid = Number(bid == "" ? word["unitbid"] : word["bid"]) });
            }
            ads = ads.OrderByDescending(a => a.bid).ToList();
            StringBuilder page = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + keyword + "</title></head><body>\n<table id=\"ec_right\"><tr><td>\n<div class=\"ec_title\">推广链接</div>\n");
            for (int i = 3; i < ads.Count; i++)
            {
                page.AppendFormat("<div id=\"bdfs{0}\" class=\"ec_right_ad\"><a href=\"http://{1}/\">{2}</a><br><span>{1}</span></div>\n", i - 3, ads[i].domain, ads[i].title);
            }
            page.Append("</td></tr></table>\n");
            for (int i = 0; i < Math.Min(3, ads.Count); i++)
            {
                page.AppendFormat("<table cellspacing=\"0\" id=\"300{0}\" class=\"ec_pp_f\"><tr><td><a href=\"http://{1}/\">{2}</a><br><span>{1}</span></td></tr></table>\n", i + 1, ads[i].domain, ads[i].title);
            }
            page.AppendFormat("<table cellspacing=\"0\" id=\"1\" class=\"result\"><tr><td>{0} - 百科</td></tr></table>\n</body></html>", keyword);
            return page.ToString();
        }

        static byte[] Captcha()
        {
            using (Bitmap image = new Bitmap(60, 20))
            using (Graphics g = Graphics.FromImage(image))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(new Random().Next(1000, 10000).ToString(), SystemFonts.DefaultFont, Brushes.Black, 4, 3);
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>The files of the new version (the folder update/), packed; the WinRAR stand-in unpacks them.</summary>
        byte[] Archive()
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            ZipFile.CreateFromDirectory(Path.Combine(folder, "update"), file);
            byte[] bytes = File.ReadAllBytes(file);
            File.Delete(file);
            return bytes;
        }
    }
}
