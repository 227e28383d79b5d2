/*
 * Draws a borderless window's own 20-pixel title strip, icon box, caption buttons and border, and
 * makes them respond to the mouse. OnPaint is the only place the button and title rectangles are
 * computed, so the mouse and click handlers test against the layout from the last paint and match
 * nothing before the first one. OnMouseMove records the pointer and flips hover flags,
 * invalidating only the button that changed so the next paint recolors it. OnClick then acts on
 * that stored position, and a press inside the title rectangle hands the drag to Windows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Business;

namespace Update
{
   public partial class FrmBase : Form
   {
      /// <summary>
      /// Layout rectangles, all rebuilt in OnPaint from the current Width; each sits on the top
      /// edge and is 20 pixels tall.
      /// </summary>
      Rectangle m_rectTitle;
      Rectangle m_rectClose;
      Rectangle m_rectMax;
      Rectangle m_rectMin;
      bool m_bMouseOnTitle;
      /// <summary>
      /// Hover flags read by OnPaint to choose a brighter fill; OnMouseMove flips them and
      /// OnMouseLeave clears them.
      /// </summary>
      bool m_bMouseOnClose;
      bool m_bMouseOnMax;
      bool m_bMouseOnMin;
      /// <summary>
      /// Last pointer position from OnMouseMove, in client coordinates; OnClick tests this point
      /// rather than where the click happened.
      /// </summary>
      Point m_ptCurrent;
      
      public FrmBase()
      {
         InitializeComponent();
         //关闭窗口上边框和图标
         FormBorderStyle = FormBorderStyle.None;
         BackColor = Color.Gray;
         //重置控件大小时消除闪烁
         SetStyle(ControlStyles.ResizeRedraw, true);
         SetStyle(ControlStyles.UserPaint, true);
         // 双缓冲
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

         SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      }

      public override string Text
      {
         get
         {
            return base.Text;
         }
         set
         {
            base.Text = value;

            // Only the title strip needs repainting to show the new caption.
            Invalidate(m_rectTitle);
         }
      }

      protected override void OnClick(EventArgs e)
      {
         if (m_rectClose.Contains(m_ptCurrent))
         {
            Close();
         }
         else if (m_rectMax.Contains(m_ptCurrent))
         {
            if (WindowState == FormWindowState.Normal)
            {
               WindowState = FormWindowState.Maximized;
            }
            else
            {
               WindowState = FormWindowState.Normal;
            }
         }
         else if (m_rectMin.Contains(m_ptCurrent))
         {
            WindowState = FormWindowState.Minimized;
         }
         base.OnClick(e);
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         if (m_rectTitle.Contains(e.Location))
         {
            // The form holds mouse capture after a press; releasing it lets the system move loop
            // started by the message below follow the drag until the button is let go.
            Win32.ReleaseCapture();
            Win32.SendMessage(this.Handle, Win32.WM_SYSCOMMAND, 
               (IntPtr)(Win32.SC_MOVE | Win32.HTCAPTION), IntPtr.Zero);
         }
         base.OnMouseDown(e);
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         m_ptCurrent = e.Location;
         // 移动至关闭按钮
         if (m_rectClose.Contains(m_ptCurrent) != m_bMouseOnClose)
         {
            m_bMouseOnClose = !m_bMouseOnClose;

            Invalidate(m_rectClose);
         }// 移动至最大化按钮
         else if (m_rectMax.Contains(m_ptCurrent) != m_bMouseOnMax)
         {
            m_bMouseOnMax = !m_bMouseOnMax;

            Invalidate(m_rectMax);
         }// 移动至最小化按钮
         else if (m_rectMin.Contains(m_ptCurrent) != m_bMouseOnMin)
         {
            m_bMouseOnMin = !m_bMouseOnMin;

            Invalidate(m_rectMin);
         }

         base.OnMouseMove(e);
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         m_bMouseOnClose = m_bMouseOnMax = m_bMouseOnMin = false;

         // Invalidates the full-width top 20 pixels, the height of every caption button, so all
         // highlights clear together.
         this.Invalidate(new Rectangle(0, 0, Width, 20));

         base.OnMouseLeave(e);
      }

      protected override void OnPaint(PaintEventArgs e)
      {

         Graphics g = e.Graphics;
         StringFormat sf = new StringFormat();

         sf.LineAlignment = StringAlignment.Center;
         sf.Alignment = StringAlignment.Center;

         using (SolidBrush sb = new SolidBrush(Color.FromArgb(155, 0, 0, 0)))
         {

            // 画关闭按钮
            if (m_bMouseOnClose)
            {
               sb.Color = Color.Red;
            }
            // With Width 292, close spans x 272 to 291, maximize 251 to 270, minimize 230 to 249,
            // and the title starts at x 20 with width 210.
            m_rectClose = new Rectangle(Width - 20, 0, 20, 20);
            g.FillRectangle(sb, m_rectClose);
            g.DrawString("X", Font, Brushes.White, m_rectClose, sf);

            sb.Color = Color.FromArgb(150, 255, 255, 255);

            // 画最大化按钮
            if (MaximizeBox)
            {
               m_rectMax = new Rectangle(Width - 41, 0, 20, 20);
               sb.Color = m_bMouseOnMax ? Color.FromArgb(200, 255, 255, 255) :
                  Color.FromArgb(125, 255, 255, 255);
               g.FillRectangle(sb, m_rectMax);
               g.DrawString("囗", Font, Brushes.White, m_rectMax, sf);
            }
            else
            {
               // A zero-size rectangle never contains a point, so the hidden button cannot be hit,
               // while its Left still anchors minimize directly left of close.
               m_rectMax = new Rectangle(m_rectClose.Left, -100, 0, 0);
            }

            // 画最小化按钮
            if (MinimizeBox)
            {
               m_rectMin = new Rectangle(m_rectMax.Left - 21, 0, 20, 20);
               sb.Color = m_bMouseOnMin ? Color.FromArgb(200, 255, 255, 255) :
                  Color.FromArgb(125, 255, 255, 255);
               g.FillRectangle(sb, m_rectMin);
               g.DrawString("_", Font, Brushes.White, m_rectMin, sf);
            }
            else
            {
               // Keeping Left at the previous button's edge lets the title stretch up to it.
               m_rectMin = new Rectangle(m_rectMax.Left, -100, 0, 0);
            }
            // 画标题
            sb.Color = Color.FromArgb(100, 255, 255, 255);
            m_rectTitle = new Rectangle(20, 0, m_rectMin.Left - 20, 20);
            g.FillRectangle(sb, m_rectTitle);
            g.DrawString(Text, Font, Brushes.Black, m_rectTitle, sf);

            // 画图标所在区域背景
            sb.Color = Color.FromArgb(150, 255, 255, 255);
            g.FillRectangle(sb, 0, 0, 20, 20);

            // 画图标
            if (ShowIcon)
            {
               // The 16-pixel icon is inset 2 pixels inside the 20 by 20 box filled above.
               g.DrawIcon(Icon, new Rectangle(2, 2, 16, 16));
            }

            // 画边框
            g.DrawRectangle(Pens.LightBlue, 0, 0, Width - 1, Height - 1);
         }
         base.OnPaint(e);
      }
   }
}
