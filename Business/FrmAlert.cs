using System;
using System.Drawing;
using System.Windows.Forms;

namespace Business
{
    /// <summary>
    /// A small notice that shows its text and closes itself after the given milliseconds,
    /// so that ShowDialog returns by itself. Shown with Show on a thread that has no message loop
    /// (HttpClass's retry on a worker thread), it runs one until it closes.
    /// </summary>
    public class FrmAlert : Form
    {
        Timer timer = new Timer();

        public FrmAlert(string text, int ms)
        {
            Text = "提示";
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            timer.Interval = ms;
            timer.Tick += delegate { timer.Stop(); Close(); };
        }

        protected override void OnShown(EventArgs e)
        {
            timer.Start();
            base.OnShown(e);
            if (!Modal && !Application.MessageLoop)
            {
                Application.Run(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
