/*
 * Changes the bid of one keyword through a form POST and reports whether the reply carried status
 * 200.
 */
using System;
using Models;
using System.Collections;
using System.Text.RegularExpressions;

namespace Business
{
    public class ChangePrice
    {
        HttpClass http = new HttpClass();
        public bool CommitPrice(string winfoid,string userid,string token,string bid, System.Net.CookieContainer cookie)
        {
            // The winfoid and bid go into a JSON params value that is not URL-encoded. The userid
            // and token are sent alongside it.
            string parres = "path=MOD%2Fkeyword&userid=" + userid + "&token=" + token + "&params={\"winfoid\":[\"" + winfoid + "\"],\"items\":{\"bid\":\"" + bid + "\"}}";
            ArrayList response = http.PostData(parres, "http://fengchao.baidu.com/nirvana/request.ajax?path=MOD/keyword", cookie);
            string reply = Regex.Replace(response[1].ToString(), "\"", string.Empty);
            string[] parts = Regex.Split(reply, "status:", RegexOptions.IgnoreCase);
            // Quotes are stripped first, so {"status":200,...} becomes {status:200,...} and yields
            // "200". With no status marker the result is empty and the method returns false.
            string status = parts.Length > 1 ? parts[1].Substring(0, 3) : string.Empty;
            if (status != "200" )
                return false;
            return true;
        }
    }
}
