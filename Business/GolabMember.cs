/*
 * Shows a short-lived alert on a separate UI thread; ShowInfo does nothing while an earlier alert
 * is still open, and CloseInfo closes it from any thread.
 */
using System.Windows.Forms;
using System.Threading;
namespace Business
{
    public static class GolabMember
    {
        static FrmAlert g_frmAlert;
        public static void ShowInfo(string strShow)
        {
          
            


            if (g_frmAlert != null && !g_frmAlert.IsDisposed)
            {
                return;
            }

            // Application.Run gives the form its own message loop, so it stays responsive while
            // the calling thread works.
            new Thread(delegate()
            {
                g_frmAlert = new FrmAlert(strShow, 2000);
                Application.Run(g_frmAlert);
           
            }).Start();

        }
        public static void CloseInfo()
        {
            if (g_frmAlert != null && !g_frmAlert.IsDisposed)
            {
                // Close must run on the alert's thread, so calls from elsewhere are queued there
                // with BeginInvoke.
                if (g_frmAlert.InvokeRequired)
                    g_frmAlert.BeginInvoke(new MethodInvoker(g_frmAlert.Close));
                else
                    g_frmAlert.Close();
            }
        }
    }
}
