/*
 * Draws a vertical scroll indicator on a form for content taller than a visible region. Paint
 * derives a scale from the visible region's height over the content height RHeight. It then draws
 * a thumb whose height is the visible height times that scale, offset down the track by Hight. The
 * Hight setter clamps against the same scale, and Value divides by it to map the thumb offset back
 * to a content offset. The scale is refreshed only in Paint, so Hight and Value use the scale of
 * the last paint, which is 1 before the first one. Moving the pointer over the visible region
 * switches the thumb between red and blue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Update
{
    public class CtrlVScroll
    {
        #region 属性
        public Color BackColor
        {
            set { backColor = value; }
            get { return backColor; }
        }
        public Color ForeColor
        {
            set { foreColor = value; }
            get { return foreColor; }
        }
        /// <summary>
        /// 滚动条色彩区域
        /// </summary>
        public Rectangle Bounds
        {
            set { bounds = value; }
            get { return bounds; }
        }
        /// <summary>
        /// 滚动条滚动区域
        /// </summary>
        public Rectangle BindBounds
        {
            set { bindBounds = value; }
            get { return bindBounds; }
        }
        /// <summary>
        /// 滚动条最大位置
        /// </summary>
        public int MaxHight
        {
            set { maxHight = value; }
            get { return maxHight; }
        }
        /// <summary>
        /// 色彩区域Y坐标
        /// </summary>
        public int Hight
        {
            set
            {
                // The thumb may move from 0 down to the track height minus the thumb height. With
                // a 300-pixel track and a 50-pixel thumb, values above 250 become 250 and
                // negatives become 0. If the thumb is taller than the track, both clamps leave 0.
                int maxTop = this.bounds.Height - (int)(this.bindBounds.Height * this.m_fScale);
                if (value > maxTop)
                {
                    value = maxTop;
                }
                if (value < 0)
                {
                    value = 0;
                }
                // Repaints both the content region and the track only when the clamped value
                // actually changes.
                if (value != this.hight)
                {
                    this.hight = value;
                    this.m_frm.Invalidate(this.bindBounds);
                    this.m_frm.Invalidate(this.bounds);
                }
            }
            get
            {
                return hight;
            }
        }
        /// <summary>
        /// 目标区域的Y坐标
        /// </summary>
        public int Value
        {
            get
            {
                // Reverses the scale: with scale 0.25, a thumb offset of 100 maps to content
                // offset 400.
                return (int)(this.hight / this.m_fScale);
            }
        }
        /// <summary>
        /// 目标区域的大小
        /// </summary>
        public int RHeight
        {
            set { rHeight = value; }
            get { return rHeight; }
        }

        private Color backColor;
        private Color foreColor;
        private Rectangle bounds;
        private Rectangle bindBounds;
        private int maxHight;
        private int hight;
        private int rHeight;

        #endregion 

        #region 构造函数
        /// <summary>
        /// 滚动条类构造函数
        /// </summary>
        /// <param name="frm">画滚动条的窗口</param>
        /// <param name="rect">滚动条的位置与大小</param>
        /// <param name="rectBind">要滚动的目标区域</param>
        /// <param name="h">当前可见区域</param>
        public CtrlVScroll(Form frm,Rectangle rect,Rectangle rectBind,int h)
        {
            this.m_frm = frm;
            this.m_fScale = 1f;
            this.bounds = rect;
            this.bindBounds = rectBind;
            this.rHeight = h;
            this.backColor = Color.FromArgb(150, 255, 255, 255);
            this.foreColor = Color.FromArgb(150, 0, 0, 255);
            frm.Paint += frm_Paint;
            frm.MouseMove += frm_MouseMove;
            frm.MouseLeave += frm_MouseLeave;
        }

        #endregion

        #region 成员变量

        private Form m_frm;
        private float m_fScale;


        #endregion

        #region 方法

        void frm_MouseLeave(object sender, EventArgs e)
        {
            this.foreColor = Color.Blue;
            this.m_frm.Invalidate(this.bounds);
            
        }

        void frm_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bindBounds.Contains(e.Location))
            {
                // Comparing against the current colour limits repaints to the moment the pointer
                // crosses the region's edge.
                if (this.foreColor != Color.Red)
                {
                    this.foreColor = Color.Red;
                    this.m_frm.Invalidate(this.bounds);
                }
            }
            else if (this.foreColor != Color.Blue)
            {
                this.foreColor = Color.Blue;
                this.m_frm.Invalidate(this.bounds);
            }

        }

        void  frm_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // A 200-pixel region over 800 pixels of content gives scale 0.25 and a 50-pixel thumb.
            // Content no taller than the region yields 1. A zero RHeight gives an infinite ratio,
            // which the check below also resets to 1 whenever the region height is positive.
            this.m_fScale = (float)bindBounds.Height / this.rHeight;
            if (this.bindBounds.Height > this.rHeight)
            {
                this.m_fScale = 1f;
            }
            using (SolidBrush brush = new SolidBrush(this.backColor))
            {
                graphics.FillRectangle(brush, this.bounds);
                brush.Color = this.foreColor;
                graphics.FillRectangle(brush, Bounds.Left, Bounds.Top + this.hight, this.bounds.Width, this.bindBounds.Height * this.m_fScale);
            }
        }




        #endregion





    }
}
