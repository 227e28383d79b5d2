/*
 * Runs an update flow for a separate program while the form is being built. checkUpdate asks the
 * user and starts app.Update on a background thread. jiexiXML then reads a program name and
 * version from an XML file fetched from the configured XMLURL, and both values are passed to
 * app.cross. When UpdateFinish is raised, the handler extracts an archive found in
 * app.DownloadPath with an external archiver, tells the user, launches the program and closes this
 * form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml;
using System.Net;


namespace Update
{
    public partial class Form1 : FrmBase
    {
         SoftUpdate app = new SoftUpdate();
        public string PathURL;
        //XML文件路径
        string XMLURL = System.Configuration.ConfigurationManager.AppSettings["XMLURL"];
        //版本文件旧版本号（获取修改后的版本号）
        string oldVerson = "";
        //软件名称
        string SoftName = "";

        public Form1()
        {
            InitializeComponent();
            // checkUpdate runs before jiexiXML, so SoftName and oldVerson are still empty while it
            // executes; they are filled just before the call to cross.
            checkUpdate();
            jiexiXML();
            app.cross(Application.ExecutablePath, SoftName, oldVerson);
        }
        #region 更新方法
        //检查更新
        public void checkUpdate()
        {
             // The handler is attached before app.Update can start, so it is in place whenever
             // UpdateFinish is raised.
             app.UpdateFinish += new UpdateState(app_UpdateFinish);
            try
            {
                if (app.IsUpdate)
                {
                    if (MessageBox.Show("检查到新版本，是否更新？", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        circularProgress1.IsRunning = true; 
                        Thread t = new Thread(new ThreadStart(app.Update));
                        t.Start();
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }
        //解析XML版本升级文件
        public void jiexiXML()
        {
            WebClient wc = new WebClient();
            Stream stream = wc.OpenRead(XMLURL);
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the parser from fetching external DTDs or entities referenced
            // by the downloaded file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(stream);
            stream.Close();
            wc.Dispose();
            XmlNode xn = xmlDoc.SelectSingleNode("Update");
            // Each child of the root Update element overwrites SoftName, and any Verson child
            // overwrites oldVerson, so the last entry wins. A child without a Name attribute
            // throws.
            foreach (XmlNode xl1 in xn)
            {
                SoftName = xl1.Attributes["Name"].Value.ToLower();
                foreach (XmlNode xn2 in xl1)
                {
                    if (xn2.Name == "Verson")
                    {
                        oldVerson = xn2.InnerText;
                    }

                }
            }
        }

        #endregion 
        private void app_UpdateFinish()
        {
            PathURL = app.DownloadPath;
            // Extracts the named archive from the download folder into E:, using the folder as the
            // archiver's working directory.
            unCompressRAR("E:", PathURL, "Update_Intelligent.rar");
            MessageBox.Show ("更新完成，请重新启动程序！","Update",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            openfile();//添加调用外部程序方法
        }
        #region 程序调用方法
        public void openfile()
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "Intelligent.exe";
            startInfo.WorkingDirectory = @"E:\Debug";
            System.Diagnostics.Process p;
            try
            {
                p = System.Diagnostics.Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Console.WriteLine("系统找不到指定的文件。" + "\r" + "{0}", ex.ToString());
                // If the program cannot be started, the method returns here, leaving the spinner
                // running and the form open.
                return;
            }
            Console.WriteLine("外部程序启动时间：{0}", p.StartTime);
            circularProgress1.IsRunning = false;
            Close();
            if (!p.HasExited)
            {
                Console.WriteLine("外部程序正在运行。");
            }
            else
            {
                Console.WriteLine("由程序正常退出");
                Console.WriteLine("外部程序结束运行时间为:{0}", p.ExitTime);
                Console.WriteLine("外部程序结束返回值为:{0}", p.ExitCode);
            }
        }
        #endregion 

        #region RAR压缩文件
        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="unRarPath">解压文件夹</param>
        /// <param name="rarPath">被解压文件所在文件夹</param>
        /// <param name="rarName">被解压文件名称</param>
        public string unCompressRAR(string unRarPath, string rarPath, string rarName)
        {
            try
            {
                string winRarPath;
                //读取WINRAR主程序目录
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\WinRAR.exe");
                object o = rk.GetValue("");
                rk.Close();
                winRarPath = o.ToString();
                if (!System.IO.Directory.Exists(unRarPath)) { System.IO.Directory.CreateDirectory(unRarPath); }
                // For the call above this yields x "Update_Intelligent.rar" "E:" -y, which
                // extracts to E: and answers yes to prompts so the hidden process does not wait
                // for input.
                string Parameters = "x \"" + rarName + "\" \"" + unRarPath + "\" -y";
                System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo();
                Info.FileName = winRarPath;
                Info.Arguments = Parameters;
                Info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                Info.WorkingDirectory = rarPath;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = Info;
                process.Start();
                // Blocks until extraction ends, so the archive is unpacked before the completion
                // message and the program launch.
                process.WaitForExit();
                process.Close();
            }
            catch
            {
                // Any failure, including a missing archiver or registry key, is rethrown with this
                // single message and without the original exception.
                throw (new Exception("压缩出错！有可能没有安装WINRAR工具！"));
            }
            return unRarPath;
        }
        #endregion 

        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
