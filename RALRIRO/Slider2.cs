namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Slider with SliderPositions stops numbered from 0. A click or drag moves the thumb to the
    /// nearest stop and raises ValueChangedEvent when the stop changes; setting Value from code
    /// raises nothing.
    /// </summary>
    public class Slider2 : UserControl
    {
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        public event ValueChangedEventHandler ValueChangedEvent;

        int v;

        public Color FocusColor { get; set; } = Color.Yellow;
        public int LabelFontSize { get; set; } = 7;
        public int SliderHeight { get; set; } = 8;
        public int SliderLeftMargin { get; set; } = 10;
        public int SliderPositions { get; set; } = 2;
        public int SliderRightMargin { get; set; } = 10;
        public int SliderWidth { get; set; } = 14;
        public int StringsYLocation { get; set; }
        public int TickMarksHeight { get; set; } = 3;
        public int TickMarksYLocation { get; set; } = 4;
        public int VerticalOffset { get; set; } = 18;
        /// <summary>How many times the user has moved the slider.</summary>
        public int ValueChanged { get; set; }

        public Slider2()
        {
            DoubleBuffered = true;
        }

        public int Value
        {
            get { return v; }
            set { v = Math.Max(0, Math.Min(SliderPositions - 1, value)); Invalidate(); }
        }

        int XForPosition(int p)
        {
            int span = Width - SliderLeftMargin - SliderRightMargin;
            return SliderLeftMargin + (SliderPositions > 1 ? span * p / (SliderPositions - 1) : 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MoveTo(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) MoveTo(e);
        }

        void MoveTo(MouseEventArgs e)
        {
            if (!Enabled || e.Button != MouseButtons.Left) return;
            int nearest = 0;
            for (int p = 1; p < SliderPositions; p++)
                if (Math.Abs(XForPosition(p) - e.X) < Math.Abs(XForPosition(nearest) - e.X)) nearest = p;
            if (nearest == v) return;
            Value = nearest;
            ValueChanged++;
            if (ValueChangedEvent != null) ValueChangedEvent(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen = Enabled ? SystemPens.ControlText : SystemPens.GrayText;
            g.DrawLine(pen, XForPosition(0), VerticalOffset, XForPosition(SliderPositions - 1), VerticalOffset);
            using (Font font = new Font(Font.FontFamily, LabelFontSize))
                for (int p = 0; p < SliderPositions; p++)
                {
                    int x = XForPosition(p);
                    g.DrawLine(pen, x, TickMarksYLocation, x, TickMarksYLocation + TickMarksHeight);
                    g.DrawString(p.ToString(), font, SystemBrushes.ControlText, x + 2, StringsYLocation);
                }
            Rectangle thumb = new Rectangle(XForPosition(v) - SliderWidth / 2, VerticalOffset - SliderHeight / 2, SliderWidth, SliderHeight);
            using (SolidBrush b = new SolidBrush(Focused ? FocusColor : SystemColors.ControlDark)) g.FillRectangle(b, thumb);
            g.DrawRectangle(pen, thumb);
        }
    }
}
