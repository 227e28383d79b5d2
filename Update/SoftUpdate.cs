using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Update
{
    /// <summary>
    /// Reads the update list, tells whether it offers a version not yet crossed off for its program,
    /// downloads that version's archive, and crosses versions off in an exe's config.
    /// </summary>
    public class SoftUpdate
    {
        public event UpdateState UpdateFinish;

        /// <summary>The folder that receives Update_Intelligent.rar.</summary>
        public string DownloadPath = Application.StartupPath;

        string xmlUrl = ConfigurationManager.AppSettings["XMLURL"];
        string softName;
        string verson;
        string downLoad;

        void ReadList()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            using (WebClient wc = new WebClient())
            {
                xmlDoc.LoadXml(wc.DownloadString(xmlUrl));
            }
            foreach (XmlNode soft in xmlDoc.SelectSingleNode("Update"))
            {
                softName = soft.Attributes["Name"].Value.ToLower();
                verson = soft["Verson"].InnerText;
                downLoad = new Uri(new Uri(xmlUrl), soft["DownLoad"].InnerText).AbsoluteUri;
            }
        }

        /// <summary>True when the list's version is not the one recorded for its program.</summary>
        public bool IsUpdate
        {
            get
            {
                ReadList();
                KeyValueConfigurationElement recorded = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[softName];
                return recorded == null || recorded.Value != verson;
            }
        }

        /// <summary>Downloads the archive the list names into DownloadPath, then raises UpdateFinish.</summary>
        public void Update()
        {
            if (downLoad == null)
            {
                ReadList();
            }
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(downLoad, System.IO.Path.Combine(DownloadPath, "Update_Intelligent.rar"));
            }
            if (UpdateFinish != null)
            {
                UpdateFinish();
            }
        }

        /// <summary>Records the version for the program in the config of the exe, so it is not offered again.</summary>
        public void cross(string file, string softName, string verson)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(file);
            config.AppSettings.Settings.Remove(softName);
            config.AppSettings.Settings.Add(softName, verson);
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
