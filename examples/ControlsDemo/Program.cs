// Update's custom-drawn controls on one form: a click on the button moves the progress bar.
using System;
using System.Drawing;
using System.Windows.Forms;
using Update;

namespace ControlsDemo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "ControlsDemo", ClientSize = new Size(320, 200), BackColor = Color.Gray };
            CtrlBtnUser button = new CtrlBtnUser(form, "前进 10%", new Rectangle(20, 20, 100, 30));
            CtrlProgBar bar = new CtrlProgBar(form, new Rectangle(20, 80, 240, 20));
            new CtrlVScroll(form, new Rectangle(290, 20, 10, 160), new Rectangle(20, 120, 240, 60), 120);
            button.Click += delegate
            {
                // Adds 10 and wraps past the maximum. If MaxValue is 100, 90 becomes 100, and 100
                // becomes 110 % 110 = 0, so the bar shows full once before it returns to empty.
                bar.Value = (bar.Value + 10) % (bar.MaxValue + 10);
                Console.WriteLine("progress " + bar.Value + "/" + bar.MaxValue);
            };
            Application.Run(form);
        }
    }
}
