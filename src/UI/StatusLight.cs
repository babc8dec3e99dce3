using System.Drawing;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// 称重窗口的状态灯(稳定、零位、去皮)：一个圆点，亮时为红色，灭时为白色
    /// </summary>
    public class StatusLight : Control
    {
        private Color color = Color.White;

        public StatusLight()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            Size = new Size(20, 20);
        }

        /// <summary>
        /// 灯的颜色
        /// </summary>
        public Color bColor
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Brush b = new SolidBrush(color))
                e.Graphics.FillEllipse(b, 1, 1, Width - 3, Height - 3);
            e.Graphics.DrawEllipse(Pens.Gray, 1, 1, Width - 3, Height - 3);
        }
    }
}
