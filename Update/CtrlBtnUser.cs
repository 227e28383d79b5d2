/*
 * Draws a button directly onto a form's surface rather than adding a child control. The
 * constructor hooks the form's MouseMove, MouseLeave, Click and Paint events, so every handler
 * here reacts to input across the whole form. MouseMove records the pointer and flips a hover flag
 * when the pointer crosses the button rectangle, repainting only that rectangle. Paint reads the
 * flag to pick the fill colour. The form's Click becomes this object's Click only when the last
 * recorded point lies inside the rectangle. Property setters only store values, so a change shows
 * at the form's next repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Update
{
    public class CtrlBtnUser

    {
        #region 属性

        /// <summary>
        /// 显示文本
        /// </summary>
        public string Text
        {
            set { text = value; }
            get { return text; }
        }
        /// <summary>
        /// 文字字体
        /// </summary>
        public Font Font
        {
            set { font = value; }
            get { return font; }
        }
        /// <summary>
        /// 按钮位置
        /// </summary>
        public Rectangle Bounds
        {
            // Changing the rectangle invalidates neither the old nor the new area, but hit-testing
            // uses the new rectangle at once.
            set { bounds = value; }
            get { return bounds; }
        }
        /// <summary>
        /// 按钮背景色
        /// </summary>
        public Color BackColor
        {
            set { backColor = value; }
            get { return backColor; }
        }
        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color ForeColor
        {
            set { foreColor = value; }
            get { return foreColor; }
        }
        //鼠标划过时的背景色
        public Color HighColor
        {
            set { highColor = value; }
            get { return highColor; }
        }

        private string text;
        private Font font;
        private Rectangle bounds;
        private Color backColor;
        private Color foreColor;
        private Color highColor;


        #endregion

        #region 构造函数
        /// <summary>
        ///画按钮类构造函数（0,0,0,150）背景黑色不透明
        /// </summary>
        /// <param name="frm">要画按钮的窗口</param>
        /// <param name="text">按钮显示文本</param>
        /// <param name="bounds">按钮的位置和大小</param>
        public CtrlBtnUser(Form frm, string text, Rectangle bounds)
        {
            m_frm = frm;
            frm.MouseMove += new MouseEventHandler(frm_MouseMove);
            frm.MouseLeave += new EventHandler(frm_MouseLeave);
            frm.Click += new EventHandler(frm_Click);
            frm.Paint += new PaintEventHandler(frm_Paint);
            //按钮底色
            backColor = Color.FromArgb(150, 0, 0, 0);
            //文本白色
            foreColor = Color.White;
            //鼠标经过时按钮底色
            highColor = Color.FromArgb(200, 0, 0, 0);
            //文本字体
            font = SystemFonts.DefaultFont;
            this.text = text;
            this.bounds = bounds;
        }


        #endregion

        #region 事件

        //部分单击事件
        public event EventHandler Click;

        /// <summary>
        /// Raises Click with this button as sender; when no handler is attached, the null check
        /// skips raising it.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            if (null != Click)
            {
                Click(this, e);
            }
        }

        #endregion

        #region 成员变量

        private Form m_frm;
        //鼠标位置
        private Point m_ptCurrent;
        //鼠标是否经过按钮
        private bool m_bMouseOn;

        #endregion

        #region 方法
        private void frm_Click(object sender, EventArgs e)
        {
            // The form's Click carries no position, so the point stored by the last MouseMove
            // decides whether the click belongs to this button.
            if (this.bounds.Contains(m_ptCurrent))
            {
                OnClick(new EventArgs());

             
            }
        }

        private void frm_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the form clears the hover flag, so the button repaints in its normal colour.
            m_bMouseOn = false;
            this.m_frm.Invalidate(this.bounds);
        }

        private void frm_MouseMove(object sender, MouseEventArgs e)
        {
            m_ptCurrent = e.Location;
            // Repaints only when the inside/outside state changes. On entering, Contains is true
            // while the flag is still false, so the area is invalidated and the flag becomes true;
            // later moves inside compare equal and do nothing.
            if (this.bounds.Contains(e.Location) != m_bMouseOn)
            {
                this.m_frm.Invalidate(this.bounds);
                this.m_bMouseOn = !this.m_bMouseOn;
            }
        }

        private void frm_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            using (SolidBrush brush = new SolidBrush(this.backColor))
            {
                // Hovering selects HighColor, black at alpha 200 by default, which is denser than
                // the alpha 150 BackColor.
                brush.Color = this.m_bMouseOn ? this.highColor : this.backColor;
                graphics.FillRectangle(brush, this.bounds);
                brush.Color = this.foreColor;
                // The format built above centres the text both ways in the rectangle.
                graphics.DrawString(this.text, this.font, brush, this.bounds, format);
            }
            format.Dispose();
        }


        #endregion



    }
}
