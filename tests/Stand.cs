using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using AdPlatform;
using System.Collections.Generic;
using System.Linq;
using Business;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Tests.UpdateFirst", "Tests")]

namespace Tests
{
    /// <summary>The ad-platform stand-in on port 18765 (the test App.config's update list too), with the hosts routed to it.</summary>
    public static class Stand
    {
        public static readonly string UserId = "630152", Token = "token", Domain = "www.myshop-flowers.com";
        public static readonly AdServer Server;

        static Stand()
        {
            Server = new AdServer(18765, AppDomain.CurrentDomain.BaseDirectory);
            Server.Start();
            HostRoute.Register(18765);
        }

        /// <summary>A new user database file's path.</summary>
        public static string NewDb()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        }

        public static ArrayList PlanIds = new ArrayList { "101", "102" };

        /// <summary>A user database with the account's plans, units and keywords synced, and their bid settings built.</summary>
        public static string SyncedDb()
        {
            string user_db = NewDb();
            CookieContainer cookie = new CookieContainer();
            new PlanBLL().AddData(UserId, Token, cookie, user_db);
            new UnitBLL().AddData(UserId, Token, cookie, user_db);
            new WordBLL().AddData(new SyncClass().SyncWordinfo(UserId, PlanIds, Token, cookie, user_db), user_db);
            new SetinfoBLL().AddData(user_db);
            return user_db;
        }

        /// <summary>The values of a column, in row order, as text.</summary>
        public static string Column(DataTable table, string column)
        {
            string[] values = new string[table.Rows.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = table.Rows[i][column].ToString();
            }
            return string.Join(",", values);
        }
    }
}

namespace Tests
{
    /// <summary>
    /// Runs UpdateTests first: under Mono, once the other classes' tests have run in this test host,
    /// ConfigurationManager.AppSettings (where SoftUpdate reads XMLURL) comes back empty.
    /// </summary>
    public class UpdateFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.EndsWith("UpdateTests") ? 0 : 1).ThenBy(c => c.DisplayName);
        }
    }
}
