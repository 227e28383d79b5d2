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
            string parres = "path=MOD%2Fkeyword&userid=" + userid + "&token=" + token + "&params={\"winfoid\":[\"" + winfoid + "\"],\"items\":{\"bid\":\"" + bid + "\"}}";
            ArrayList results = http.PostData(parres, "http://fengchao.baidu.com/nirvana/request.ajax?path=MOD/keyword", cookie);
            string result = Regex.Replace(results[1].ToString(), "\"", string.Empty);
            string[] result1 = Regex.Split(result, "status:", RegexOptions.IgnoreCase);
            string result2 = result1.Length > 1 ? result1[1].Substring(0, 3) : string.Empty;
            if (result2 != "200" )
                return false;
            return true;
        }
    }
}
