/*
 * Draws a horizontal progress bar onto a form through its Paint event. The whole rectangle is
 * filled with the background colour, then a left-aligned strip whose width is proportional to
 * Value over MaxValue. Only the Value setter invalidates the bar's rectangle, so setting Value
 * triggers the redraw; the other setters wait for the next paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Update
{
    public class CtrlProgBar
    {
        #region 属性

        /// <summary>
        /// 进度条最大位置
        /// </summary>
        public int MaxValue
        {
            set { maxValue = value; }
            get { return maxValue; }
        }
        /// <summary>
        /// 进度条当前位置
        /// </summary>
        public int Value
        {
            // Value is stored as given and the paint width is not clamped, so callers keep it
            // within 0 to MaxValue.
            set { this.value = value; m_frm.Invalidate(this.bounds); }
            get { return this.value; }
        }
        /// <summary>
        /// 进度条位置
        /// </summary>
        public Rectangle Bounds
        {
            set { bounds = value; }
            get { return bounds; }
        }
        /// <summary>
        /// 进度条背景色
        /// </summary>
        public Color BackColor
        {
            set { backColor = value; }
            get { return backColor; }
        }
        /// <summary>
        /// 进度条前景色
        /// </summary>
        public Color ForeColor
        {
            set { foreColor = value; }
            get { return foreColor; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 高亮进度条
        /// </summary>
        /// <param name="frm">画进度条的窗口</param>
        /// <param name="bounds">进度条的位置与大小</param>
        public CtrlProgBar(Form frm, Rectangle bounds)
        {
            m_frm = frm;
            frm.Paint += new PaintEventHandler(frm_Paint);
            //进度条最大值
            this.maxValue = 100;
            //进度条当前值
            this.value = 50;
            //进度条背景色
            backColor = Color.FromArgb(250, 255, 255, 255);
            //进度条前景色
            foreColor = Color.Cyan;
            this.bounds = bounds;

        }

        #endregion

        #region 成员变量

        private int maxValue;
        private int value;
        private Rectangle bounds;
        private Color backColor;
        private Color foreColor;
        private Form m_frm;

        #endregion

        #region 方法
        private void frm_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            using (SolidBrush brush = new SolidBrush(this.backColor))
            {
                brush.Color = this.backColor;
                graphics.FillRectangle(brush, this.bounds);
                // Divides in double before truncating. With Value 50, MaxValue 100 and a
                // 200-pixel-wide bar, the strip is 0.5 × 200 = 100 pixels; integer division would
                // give 0 for any Value below MaxValue.
                int fillWidth = (int)((double)this.value / this.maxValue * this.bounds.Width);
                brush.Color = this.foreColor;
                graphics.FillRectangle(brush, this.bounds.Left, this.bounds.Top, fillWidth, this.bounds.Height);
            }
        }

        #endregion



    }
}
