/*
 * Wraps HttpWebRequest for GET and POST calls that retry until the server answers 200 OK. Each
 * call attaches the caller's CookieContainer, merges the response cookies back into that same
 * container and returns a three-item ArrayList. On a non-OK status the loop waits five seconds and
 * tries again. On any exception it shows a FrmAlert retry notice, waits five seconds and tries
 * again, so neither method returns until a request succeeds.
 */
using System;
using System.Text;
using System.Net;
using System.Collections;
using System.IO;

namespace Business
{
    public class HttpClass
    {
        /// <summary>
        /// Result: [0] the same CookieContainer passed in, [1] the body decoded as UTF-8, [2] the
        /// Cookie header computed before sending, so it lacks cookies set by this response.
        /// </summary>
        public ArrayList GetHtmlData(string postUrl,CookieContainer cookie)
        {


            ArrayList list = new ArrayList();
          
            while (true)
            {
                try
                {
                    GC.Collect();
                    HttpWebRequest req = WebRequest.Create(postUrl) as HttpWebRequest;
                    req.AllowAutoRedirect = true;
                    req.Proxy = null;
                    req.Accept = "*/*";
                    req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                    req.Referer = "";
                    // A 5000 ms timeout raises WebException, which falls into the retry branch
                    // below.
                    req.Timeout = 5000;
                    req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
                    req.Method = "GET";
                    req.KeepAlive = false;
                    req.ProtocolVersion = HttpVersion.Version10;
                    req.CookieContainer = cookie;
                    string allCookie = req.CookieContainer.GetCookieHeader(req.RequestUri);


                    HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                    // GetResponse already throws WebException for error statuses, so this branch
                    // catches other non-200 results such as 204; both paths retry after five
                    // seconds.
                    if (res.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        res.Close(); System.Threading.Thread.Sleep(5000);
                        continue;
                    }
                    else
                    {
                        StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8);
                         // Response cookies are merged into the caller's container, so later
                         // requests sharing it send them.
                         cookie.Add(res.Cookies);
                        list.Clear();
                        list.Add(cookie);
                        list.Add(sr.ReadToEnd());
                        list.Add(allCookie);
                        sr.Close();
                        res.Close();
                        req.Abort();
                        return list;
                    }

                }
                catch (WebException)
                {

                    // Shown non-modally, then this thread sleeps five seconds before the next
                    // attempt; other exception types are handled the same way.
                    FrmAlert frmAlert = new FrmAlert("出现网络异常\r\n\r\n五秒后重试!", 2000);
                    frmAlert.Show(); System.Threading.Thread.Sleep(5000);
                    continue;
                }

                catch (Exception)
                {

                    FrmAlert frmAlert = new FrmAlert("出现网络异常\r\n\r\n五秒后重试!", 2000);
                    frmAlert.Show(); System.Threading.Thread.Sleep(5000);
                    continue;
                }
            }
        }
        /// <summary>
        /// Same retry behaviour and return layout as GetHtmlData, but sends postData as the request
        /// body.
        /// </summary>
        public ArrayList PostData(string postData, string postUrl, CookieContainer cookie)
        {
            ArrayList list = new ArrayList();
            ASCIIEncoding encoding = new ASCIIEncoding();
            while (true)
            {
                try
                {
                    HttpWebRequest req = WebRequest.Create(postUrl) as HttpWebRequest;
                    req.AllowAutoRedirect = true;
                    req.Proxy = null;
                    // ASCIIEncoding turns every non-ASCII character into '?', so postData must
                    // already be percent-encoded wherever it could hold such text.
                    byte[] postdata = encoding.GetBytes(postData );
                    req.Accept = "*/*";
                    req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                    req.Referer = "";
                    req.Timeout = 5000;
                    req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
                    req.Method = "POST";
                    req.KeepAlive = false;
                    req.ProtocolVersion = HttpVersion.Version10;
                    req.CookieContainer = cookie;
                    // ContentLength must match the bytes written below and is set before
                    // GetRequestStream opens the body.
                    req.ContentLength = postdata.Length;
                    Stream newstream = req.GetRequestStream();
                    newstream.Write(postdata, 0, postdata.Length);
                    string allCookie = req.CookieContainer.GetCookieHeader(req.RequestUri);

                    HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                    if (res.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        newstream.Close(); res.Close(); System.Threading.Thread.Sleep(5000);
                        continue;

                    }
                    else
                    {
                        StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.UTF8);
                        list.Clear();
                            if (res.Cookies.Count > 0)
                            {
                                cookie.Add(res.Cookies);
                            }
                        list.Add(cookie);
                        list.Add(sr.ReadToEnd());
                        list.Add(allCookie);
                        newstream.Close();
                        res.Close();
                        req.Abort();
                       
                        return list;
                    }
                }
                catch (WebException)
                {

                    // Unlike GetHtmlData the alert is modal: ShowDialog blocks this thread until
                    // the alert closes, and only then does the five-second sleep start.
                    FrmAlert frmAlert = new FrmAlert("出现网络异常\r\n\r\n五秒后重试!",2000);  frmAlert.ShowDialog();
                    System.Threading.Thread.Sleep(5000);
                    continue;
                }

                catch (Exception)
                {
      
                                FrmAlert frmAlert = new FrmAlert("出现网络异常\r\n\r\n五秒后重试!",2000);  frmAlert.ShowDialog();
                                System.Threading.Thread.Sleep(5000);
                                continue;
                }
            }
        }


       
    }
}
