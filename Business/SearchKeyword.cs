/*
 * Finds where a domain ranks among paid results for a keyword. The back-end methods post a preview
 * request with the account's user id, token and cookie. The front-end methods fetch the public
 * results page with a fresh cookie container. Each page is lowercased and parsed with the Winista
 * HTML parser. Tables whose text has a digit at index 30 count as left-side entries; when area is
 * non-zero, numbered divs inside the first table count instead. The rank is the 1-based position
 * of the first entry whose HTML contains the domain, or 0 when no entry does.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.Collections;
using Winista.Text.HtmlParser;
using Winista.Text.HtmlParser.Util;
using Winista.Text.HtmlParser.Filters;
using Winista.Text.HtmlParser.Tags;
using Winista.Mime;
using System.Text.RegularExpressions;

namespace Business
{
    public class SearchKeyword
    {
        HttpClass http = new HttpClass();
        /// <summary>
        /// DefinedVar supplies both request addresses used below.
        /// </summary>
        DefinedVar var = new DefinedVar();
        /// <summary>
        /// 只检测暂停关键词是否显示
        /// </summary>
        public string onlyBackSearch(string keyword, string userId, string token, string domain, CookieContainer cookie)
        {
            // The keyword is URL-encoded as UTF-8 and placed in JSON, and then the whole JSON is
            // encoded again, so the keyword's characters end up escaped twice.
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("utf-8"));
            string parasl = "{\"keyword\":\"" + keyword + "\"" + ",\"area\":0,\"pageNo\":0,\"device\":1}";
            parasl = HttpUtility.UrlEncode(parasl, Encoding.GetEncoding("utf-8"));
            string paras = "path=GET%2FPreview&params=" + parasl + "&userid=" + userId + "&token=" + token;
            ArrayList results = http.PostData(paras, var.BackSearch_url(), cookie);
            // The second element of the response list is taken as the page text and returned as it
            // is.
            return results[1].ToString();
        }
        /// <summary>
        /// 后台检测看是否有显示
        /// </summary>
        public ArrayList BackSearch(int isbrowse, int area, string keyword, string userId, string token, string domain, CookieContainer cookie)
        {
            // In the result, element 0 is the raw page when isbrowse is 0, otherwise the marker
            // "notusebrowse". Element 1 is the rank, which stays 0 when the domain is not found.
            int rankNum = 0;
            ArrayList result = new ArrayList();
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("utf-8"));
            // The request always sends area 0, page 0 and device 1. The area argument only picks
            // the parsing branch below.
            string parasl = "{\"keyword\":\"" + keyword + "\"" + ",\"area\":0,\"pageNo\":0,\"device\":1}";
            parasl = HttpUtility.UrlEncode(parasl, Encoding.GetEncoding("utf-8"));
            string paras = "path=GET%2FPreview&params=" + parasl + "&userid=" + userId + "&token=" + token;
            ArrayList results = http.PostData(paras, var.BackSearch_url(), cookie);
            if (isbrowse == 0)
            {
                result.Add(results[1].ToString());
            }
            else
            {
                result.Add("notusebrowse");
            }
            string html = results[1].ToString().ToLower();
            Parser parser = Parser.CreateParser(html, null);
            NodeList nodes = parser.ExtractAllNodesThatMatch(new TagNameFilter("table"));
            ArrayList array = new ArrayList();
            if (area == 0)
            {
                // The loop starts at 1, so the first table is never counted. Example: with tables
                // t0 to t3 where isleft holds for t1 and t3, array becomes [t1, t3]; if only t3
                // contains the domain, the rank is 2.
                for (int j = 1; j < nodes.Count; j++)
                {
                    if (isleft(nodes[j].ToString()))
                    {
                        array.Add(nodes[j].ToHtml());
                    }
                }
                for (int i = 0; i < array.Count; i++)
                {
                    // The domain is used as a regular expression pattern, so a dot in it matches
                    // any character. More than one part means at least one match was found.
                    string[] parts = Regex.Split(array[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        // Breaking here keeps the first, highest-placed match.
                        break;
                    }
                }
            }
            else
            {
                // With no tables, the div search runs on an empty string, finds nothing and leaves
                // the rank at 0.
                string html1 = nodes.Count > 0 ? nodes[0].ToHtml().ToLower() : string.Empty;
                parser = Parser.CreateParser(html1, null);
                nodes = parser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList div = new ArrayList();
                for (int j = 0; j < nodes.Count; j++)
                {
                    // Only the first 50 characters of each div are searched for the id="bdfs
                    // prefix.
                    string message = new string(nodes[j].ToString().Take(50).ToArray());
                    string[] parts = Regex.Split(message, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        try
                        {
                            // The character right after the prefix must be a digit. Otherwise
                            // Convert.ToInt32 throws and the catch rethrows, so the exception
                            // leaves the method. An id that ends right at the prefix makes
                            // Substring throw in the same way.
                            Convert.ToInt32(parts[1].Substring(0, 1));
                            div.Add(nodes[j].ToString());
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                for (int i = 0; i < div.Count; i++)
                {
                    // Here the rank is the position among the numbered divs, counted the same way
                    // as the tables.
                    string[] parts = Regex.Split(div[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        break;
                    }
                }

            }
            result.Add(rankNum);
            return result;
        }

        /// <summary>
        /// 只检测前台有没有显示
        /// </summary>
        public string onlyFrontSearch(string keyword)
        {
            // A new, empty cookie container on each call means no session state carries over
            // between front-end searches.
            CookieContainer cookie = new CookieContainer();
            // The keyword is URL-encoded as GB2312 here, unlike the UTF-8 used for the back-end
            // requests.
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            ArrayList results = http.GetHtmlData(var.FrontSearch_url(keyword), cookie);
            return results[1].ToString();
        }
        /// <summary>
        /// 前台检测
        /// </summary>
        public ArrayList FrontSearch(int isbrowse, int area, string keyword, string domain)
        {
            // Parsing and result layout match BackSearch, but the page comes from the public
            // search address without account credentials.
            int rankNum = 0;
            CookieContainer cookie = new CookieContainer();
            ArrayList result = new ArrayList();
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            ArrayList results = http.GetHtmlData(var.FrontSearch_url(keyword), cookie);
            if (isbrowse == 0)
            {
                result.Add(results[1].ToString());
            }
            else
            {
                result.Add("notusebrowse");
            }
            string html = results[1].ToString().ToLower();
            Parser parser = Parser.CreateParser(html, null);
            NodeList nodes = parser.ExtractAllNodesThatMatch(new TagNameFilter("table"));
            ArrayList array = new ArrayList();
            if (area == 0)
            {
                for (int j = 1; j < nodes.Count; j++)
                {
                    if (isleft(nodes[j].ToString()))
                    {
                        array.Add(nodes[j].ToHtml());
                    }
                }
                for (int i = 0; i < array.Count; i++)
                {
                    string[] parts = Regex.Split(array[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        break;
                    }
                }
            }
            else
            {
                string html1 = nodes.Count > 0 ? nodes[0].ToHtml().ToLower() : string.Empty;
                parser = Parser.CreateParser(html1, null);
                // nodes1 leaves the outer table list intact; BackSearch reuses nodes instead, with
                // the same outcome.
                NodeList nodes1 = parser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList div = new ArrayList();
                for (int j = 0; j < nodes1.Count; j++)
                {
                    string message = new string(nodes1[j].ToString().Take(50).ToArray());
                    string[] parts = Regex.Split(message, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        try
                        {
                            Convert.ToInt32(parts[1].Substring(0, 1));
                            div.Add(nodes1[j].ToString());
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                for (int i = 0; i < div.Count; i++)
                {
                    string[] parts = Regex.Split(div[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        break;
                    }
                }

            }
            result.Add(rankNum);
            return result;
        }

        /// <summary>
        /// 前台所有搜索
        /// </summary>
        public ArrayList AllFrontSearch(int isbrowse, int area, string keyword, string domain)
        {
            // Returns the BackSearch layout plus a third element: the number of left-side tables
            // found. In the area branch that count is always 0, because array is only filled when
            // area is 0.
            int rankNum = 0;
            CookieContainer cookie = new CookieContainer();
            ArrayList result = new ArrayList();
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            ArrayList results = http.GetHtmlData(var.FrontSearch_url(keyword), cookie);
            if (isbrowse == 0)
            {
                result.Add(results[1].ToString());
            }
            else
            {
                result.Add("notusebrowse");
            }
            string html = results[1].ToString().ToLower();
            Parser parser = Parser.CreateParser(html, null);
            NodeList nodes = parser.ExtractAllNodesThatMatch(new TagNameFilter("table"));
            ArrayList array = new ArrayList();
            if (area == 0)
            {
                for (int j = 1; j < nodes.Count; j++)
                {
                    if (isleft(nodes[j].ToString()))
                    {
                        array.Add(nodes[j].ToHtml());
                    }
                }
                for (int i = 0; i < array.Count; i++)
                {
                    string[] parts = Regex.Split(array[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        break;
                    }
                }
            }
            else
            {
                string html1 = nodes.Count > 0 ? nodes[0].ToHtml().ToLower() : string.Empty;
                parser = Parser.CreateParser(html1, null);
                NodeList nodes1 = parser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList div = new ArrayList();
                for (int j = 0; j < nodes1.Count; j++)
                {
                    string message = new string(nodes1[j].ToString().Take(50).ToArray());
                    string[] parts = Regex.Split(message, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        try
                        {
                            Convert.ToInt32(parts[1].Substring(0, 1));
                            div.Add(nodes1[j].ToString());
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                for (int i = 0; i < div.Count; i++)
                {
                    string[] parts = Regex.Split(div[i].ToString(), domain, RegexOptions.IgnoreCase);
                    if (parts.Length > 1)
                    {
                        rankNum = i + 1;
                        break;
                    }
                }

            }
            result.Add(rankNum);
            // Example: four tables where isleft holds for two of them give a count of 2, whatever
            // the rank.
            result.Add(array.Count);
            return result;
        }
        /// <summary>
        /// 判断是左侧推广信息还是底部推广信息
        /// </summary>
        public bool isleft(string nodeText)
        {
            // Returns true only when the text has at least 31 characters and the one at index 30
            // parses as a digit. Shorter text makes Substring throw and a non-digit makes Convert
            // throw; both are caught and give false.
            try
            {
                Convert.ToInt32(nodeText.Substring(30, 1));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
