namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Draws a servo with its arm at AnglePerc, and the open (OpenPerc) and closed (ClosedPerc)
    /// end points as lines. Percentages run from -150 to 150 across 180 degrees; Reversed
    /// mirrors the drawing. Angle turns the whole drawing, in degrees.
    /// </summary>
    public class ServoDrawing : UserControl
    {
        int anglePerc, openPerc = 100, closedPerc = 80, angle;
        bool reversed;

        public ServoDrawing()
        {
            DoubleBuffered = true;
        }

        public int Angle { get { return angle; } set { angle = value; Invalidate(); } }
        public int AnglePerc { get { return anglePerc; } set { anglePerc = value; Invalidate(); } }
        public int OpenPerc { get { return openPerc; } set { openPerc = value; Invalidate(); } }
        public int ClosedPerc { get { return closedPerc; } set { closedPerc = value; Invalidate(); } }
        public bool Reversed { get { return reversed; } set { reversed = value; Invalidate(); } }

        PointF ArmEnd(PointF hub, float length, int perc)
        {
            double deg = 90 - (reversed ? -perc : perc) * 90.0 / 150.0 + angle;
            double rad = deg * Math.PI / 180.0;
            return new PointF(hub.X + (float)(length * Math.Cos(rad)), hub.Y - (float)(length * Math.Sin(rad)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            PointF hub = new PointF(Width / 2f, Height * 0.8f);
            float arm = Math.Min(Width / 2f, Height * 0.75f) - 6;
            g.FillRectangle(Brushes.DimGray, hub.X - arm / 3, hub.Y - 10, arm * 2 / 3, Height - hub.Y + 10);
            using (Pen open = new Pen(Color.Green, 2), closed = new Pen(Color.Red, 2), servo = new Pen(Color.Black, 5))
            {
                g.DrawLine(open, hub, ArmEnd(hub, arm, openPerc));
                g.DrawLine(closed, hub, ArmEnd(hub, arm, closedPerc));
                g.DrawLine(servo, hub, ArmEnd(hub, arm * 0.85f, anglePerc));
            }
            g.FillEllipse(Brushes.White, hub.X - 5, hub.Y - 5, 10, 10);
        }
    }
}
