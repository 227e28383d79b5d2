// Part of the ad-platform stand-in: sends the requests that Business makes to the hosts DefinedVar
// names (and nothing else) to the stand-in server on this machine, as http://127.0.0.1:port/host/path.
using System;
using System.Net;

namespace AdPlatform
{
    public class HostRoute : IWebRequestCreate
    {
        static readonly string[] Hosts = { "http://www2.baidu.com", "http://cas.baidu.com", "https://cas.baidu.com",
            "http://fengchao.baidu.com", "http://www.baidu.com", "http://www.report-center.example" };

        readonly int port;

        HostRoute(int port)
        {
            this.port = port;
        }

        public static void Register(int port)
        {
            foreach (string host in Hosts)
            {
                WebRequest.RegisterPrefix(host, new HostRoute(port));
            }
        }

        public WebRequest Create(Uri uri)
        {
            return WebRequest.CreateHttp("http://127.0.0.1:" + port + "/" + uri.Host + uri.PathAndQuery);
        }
    }
}
