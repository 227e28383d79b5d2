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

            new Thread(delegate()
            {
                g_frmAlert = new FrmAlert(strShow, 2000);
                g_frmAlert.Show();
           
            }).Start();

        }
        public static void CloseInfo()
        {
            if (g_frmAlert != null && !g_frmAlert.IsDisposed)
            {
                g_frmAlert.Close();
            }
        }
    }
}
