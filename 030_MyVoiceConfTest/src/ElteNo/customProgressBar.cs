/*
 * A level meter: a bar from Minimum to Maximum, horizontal or vertical, filled from
 * progressBarLowerColor to progressBarUpperColor. Enable switches the drawing of the bar.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace ElteNo
{
    public class customProgressBar : Control
    {
        public enum OrientationEnum { Horizontal, Vertical }

        private int m_Minimum;
        private int m_Maximum = 100;
        private int m_Value;
        private BorderStyle m_BorderStyle;
        public bool Enable = true;
        public OrientationEnum Orientation = OrientationEnum.Horizontal;
        public Color progressBarLowerColor = Color.Green;
        public Color progressBarUpperColor = Color.Lime;

        public customProgressBar()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public BorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; Invalidate(); }
        }

        public int Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (Enable && m_Maximum > m_Minimum && m_Value > m_Minimum)
            {
                float part = (float)(System.Math.Min(m_Value, m_Maximum) - m_Minimum) / (m_Maximum - m_Minimum);
                Rectangle bar = Orientation == OrientationEnum.Vertical
                    ? new Rectangle(r.X, r.Bottom - (int)(r.Height * part), r.Width, (int)(r.Height * part))
                    : new Rectangle(r.X, r.Y, (int)(r.Width * part), r.Height);
                if (bar.Width > 0 && bar.Height > 0)
                {
                    float angle = Orientation == OrientationEnum.Vertical ? 270f : 0f;
                    using (LinearGradientBrush brush = new LinearGradientBrush(r, progressBarLowerColor, progressBarUpperColor, angle))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                }
            }
            if (m_BorderStyle != BorderStyle.None)
            {
                ControlPaint.DrawBorder(e.Graphics, r, Color.Gray, ButtonBorderStyle.Solid);
            }
        }
    }
}
