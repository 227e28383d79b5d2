// Stand-in for DevComponents DotNetBar's CircularProgress, which no registry serves: only the
// members that Update.Form1 uses. A control that draws a spinning ring of spokes while IsRunning.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A control that, every 80 ms while IsRunning, moves the brightest of twelve spokes one place
    /// and repaints, and draws nothing when stopped; Style and BackgroundStyle are only stored, and
    /// each enum has a single value.
    /// </summary>
    public enum eCornerType { Square }

    public enum eDotNetBarStyle { OfficeXP }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CircularProgress : Control
    {
        const int Spokes = 12;
        Timer timer = new Timer();
        int step;

        public CircularProgress()
        {
            BackgroundStyle = new ElementStyle();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            timer.Interval = 80;
            timer.Tick += delegate
            {
                if (IsRunning)
                {
                    step = (step + 1) % Spokes;
                }
                Invalidate();
            };
            timer.Start();
        }

        public ElementStyle BackgroundStyle { get; private set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>While true the ring spins; read on the timer of the thread that made the control.</summary>
        public volatile bool IsRunning;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRunning)
            {
                return;
            }
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float size = System.Math.Min(Width, Height) / 2f - 6;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < Spokes; i++)
            {
                double angle = 2 * System.Math.PI * i / Spokes;
                int alpha = 255 * ((i - step + Spokes) % Spokes + 1) / Spokes;
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color.SteelBlue), 4))
                {
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)System.Math.Cos(angle) * size / 2, centre.Y + (float)System.Math.Sin(angle) * size / 2,
                        centre.X + (float)System.Math.Cos(angle) * size, centre.Y + (float)System.Math.Sin(angle) * size);
                }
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
