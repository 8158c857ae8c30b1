/*
 * A user-drawn numeric spinner. It shows the value between two narrow button columns, each split
 * into top and bottom halves. Top-left adds the small step, top-right the large step, bottom-left
 * subtracts the small step and bottom-right the large step; clicks clamp the result to Minimum and
 * Maximum. MouseMove hit-tests the pointer and sets at most one of tl, tr, bl or br. Paint draws
 * that zone's triangle in blue, and MouseClick applies that zone's step. Paint and MouseMove both
 * derive the geometry h2 and w2 from Height, and GetRectangle alone supplies the zone rectangles
 * for filling, borders, triangles and hit testing.
 */
namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class RALRIRONumericUpDown : UserControl
    {
        #region Variables

        private Decimal v;
        private Brush blackBrush;
        private Brush whiteBrush;
        private Brush blueBrush;
        private Pen blackPen;

        /// <summary>
        /// Half the height, and the width of each button column. Both are recomputed from Height in
        /// Paint and MouseMove.
        /// </summary>
        int h2;
        int w2;

        /// <summary>
        /// Bounds applied only when a click steps the value; Value and neValue accept anything.
        /// </summary>
        Decimal min;
        Decimal max;
        Decimal step_small;
        Decimal step_large;

        /// <summary>
        /// Hover flags for the four zones, at most one set at a time. MouseClick reads them to pick
        /// the step.
        /// </summary>
        private bool tl;
        private bool tr;
        private bool bl;
        private bool br;

        /// <summary>
        /// When true, clicks are ignored; Value can still be set from code.
        /// </summary>
        private bool ro;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Value Change

        public delegate void ValueChangedEvent(object sender, EventArgs e);
        public event ValueChangedEvent ValueChanged;
        

        protected virtual void RaiseValueChangedEvent()
        {
            EventArgs evtArgs = new EventArgs();
            if (ValueChanged != null)
                ValueChanged(this, evtArgs);
        }

        #endregion

        #region Constructors

        public RALRIRONumericUpDown()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Raises ValueChanged, but no handler can be attached yet. The value is replaced by
            // the direct v = 80 below, so a new control shows 80 within 0..140.
            this.Value = 140;
            this.blackBrush = new SolidBrush(Color.Black);
            this.whiteBrush = new SolidBrush(Color.White);
            this.blueBrush = new SolidBrush(Color.FromArgb(50, Color.FromArgb(0, 0, 255)));
            this.blackPen = new Pen(blackBrush, 1);

            this.BackColor = Color.White;
            // Runs after InitializeComponent, so this 40x20 size replaces the 196x169 set there.
            this.Width = 40;
            this.Height = 20;
            this.Minimum = 0;
            this.Maximum = 140;
            this.step_small = 1;
            this.step_large = 20;
            this.v = 80;
            this.tl = tr = bl = br = false;
            this.Margin = new Padding(1, 1, 1, 1);
        }
        #endregion

        #region Get/Sets

        public bool ReadOnly
        {
            get
            {
                return ro;
            }
            set
            {
                ro = value;
            }
        }

        /// <summary>
        /// Sets the value with no repaint and no event; the display changes on the next paint.
        /// </summary>
        public Decimal neValue
        {
            set { v = value; }
        }

        /// <summary>
        /// Does not clamp to Minimum or Maximum. It repaints, then raises ValueChanged, even when
        /// the value is unchanged.
        /// </summary>
        public Decimal Value
        {
            get
            {
                return v;
            }
            set
            {
                v = value;
                this.Refresh();
                RaiseValueChangedEvent();
            }
        }

        /// <summary>
        /// Changing a bound does not adjust the current value; only later clicks clamp to it.
        /// </summary>
        public Decimal Maximum
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
            }
        }
        public Decimal Minimum
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
            }
        }
        public Decimal IncBig
        {
            get
            {
                return step_large;
            }
            set
            {
                step_large = value;
            }
        }
        public Decimal IncSmall
        {
            get
            {
                return step_small;
            }
            set
            {
                step_small = value;
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Maps a zone key to its rectangle. For Width 40, Height 20 and Margin 1: h2 = 10 and w2 =
        /// 15, so tl = (1,1,14,9), bl = (1,10,14,9), tr = (24,1,14,9) and br = (24,10,14,9). The
        /// right column is also offset by the left margin. Any other key gives an empty rectangle.
        /// </summary>
        Rectangle GetRectangle(string s, int w2, int h2)
        {
            int w = this.Width;
            int lm = this.Margin.Left;
            int tm = this.Margin.Top;

            switch (s)
            {
                case "tl":
                    return new Rectangle(lm, tm, w2 - lm, h2 - tm);
                case "bl":
                    return new Rectangle(lm, h2, w2 - lm, h2 - tm);
                case "tr":
                    return new Rectangle(w - lm - w2, tm, w2 - lm, h2 - tm);
                case "br":
                    return new Rectangle(w - lm - w2, h2, w2 - lm, h2 - tm);
                default:
                    return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Draws the bottom and right edges of a zone. The right edge runs down from r.Y+2 by the
        /// full control height, past the zone itself. For tl in the 40x20 example, it draws a
        /// bottom line at y 10 from x 1 to 15 and a right line at x 15 from y 3 to 23.
        /// </summary>
        public void DrawBorders(PaintEventArgs e, string s, int w2, int h2)
        {
            Rectangle r = new Rectangle(0, 0, 0, 0);
            switch (s)
            {
                case "tl": r = GetRectangle(s, w2, h2); break;
                case "bl": r = GetRectangle(s, w2, h2); break;
                case "tr": r = GetRectangle(s, w2, h2); break;
                case "br": r = GetRectangle(s, w2, h2); break;
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, r.X, r.Y + r.Height, r.X + r.Width, r.Y + r.Height);
            e.Graphics.DrawLine(SystemPens.ControlDark, r.X + r.Width, r.Y + 2, r.X + r.Width, r.Y + this.Height);
        }
        
        /// <summary>
        /// Builds a closed triangle centred in the zone, with the last point repeating the first.
        /// Top zones point up and bottom zones point down. Because size/3 is divided before the
        /// multiply, size 2 gives q = 0, and a Height below 18 flattens the triangle to a line. For
        /// tl in the 40x20 example (size 3, q 4), the points are (8,2), (4,8) and (12,8).
        /// </summary>
        Point[] GetTriangle(string s, int size, int w2, int h2)
        {
            Rectangle r = GetRectangle(s, w2, h2);
            int w = r.Width / 2;
            int h = r.Height / 2;
            int x = r.X;
            int y = r.Y;
            int q = size / 3 * 4;

            Point[] p = new Point[4];
            switch (s)
            {
                case "tl":
                    p[0].X = x + w;
                    p[0].Y = y + h - size;
                    p[1].X = x + w - q;
                    p[1].Y = y + h + size;
                    p[2].X = x + w + q;
                    p[2].Y = y + h + size;
                    p[3].X = x + w;
                    p[3].Y = y + h - size;
                    break;
                case "bl":
                    p[0].X = x + w;
                    p[0].Y = y + h + size;
                    p[1].X = x + w - q;
                    p[1].Y = y + h - size;
                    p[2].X = x + w + q;
                    p[2].Y = y + h - size;
                    p[3].X = x + w;
                    p[3].Y = y + h + size;
                    break;
                case "tr":
                    p[0].X = x + w;
                    p[0].Y = y + h - size;
                    p[1].X = x + w - q;
                    p[1].Y = y + h + size;
                    p[2].X = x + w + q;
                    p[2].Y = y + h + size;
                    p[3].X = x + w;
                    p[3].Y = y + h - size;
                    break;
                case "br":
                    p[0].X = x + w;
                    p[0].Y = y + h + size;
                    p[1].X = x + w - q;
                    p[1].Y = y + h - size;
                    p[2].X = x + w + q;
                    p[2].Y = y + h - size;
                    p[3].X = x + w;
                    p[3].Y = y + h + size;
                    break;
            }
            return p;
        }
        #endregion 

        #region Paint
        /// <summary>
        /// Order matters here. The left zones are filled, then the value text starts at w2+1, then
        /// the right zones are filled over it, so text too wide for the middle is covered by the
        /// right column. The text sits at a fixed 7 pixels above the midline, whatever the font
        /// height.
        /// </summary>
        private void RALRIRONumericUpDown_Paint(object sender, PaintEventArgs e)
        {
            this.h2 = this.Height / 2;
            this.w2 = (this.Height / 4) * 3;

            int w = 0;
            int h = 0;

            w = this.Width;
            h = this.Height;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // A disabled control gets the system control colour instead of BackColor.
            if(this.Enabled)
                using (SolidBrush back = new SolidBrush(this.BackColor))
                    e.Graphics.FillRectangle(back, 0, 0, w - 1, h - 1);
            else
                e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, w - 1, h - 1);

            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, w - 1, h - 1);

            e.Graphics.FillRectangle(SystemBrushes.Control, GetRectangle("tl", w2, h2));
            e.Graphics.FillRectangle(SystemBrushes.Control, GetRectangle("bl", w2, h2));

            e.Graphics.DrawString(v.ToString(), SystemFonts.DialogFont, blackBrush, w2 + 1, (h2 - 7));

            e.Graphics.FillRectangle(SystemBrushes.Control, GetRectangle("tr", w2, h2));
            e.Graphics.FillRectangle(SystemBrushes.Control, GetRectangle("br", w2, h2));


            DrawBorders(e, "tl", w2, h2);
            DrawBorders(e, "tr", w2, h2);
            DrawBorders(e, "bl", w2, h2);
            DrawBorders(e, "br", w2, h2);

            // Triangles use size h2/3. The zone marked by MouseMove is drawn in the translucent
            // blue, the rest in black.
            if (tl)
                e.Graphics.FillPolygon(blueBrush, GetTriangle("tl", h2 / 3, w2, h2));
            else
                e.Graphics.FillPolygon(blackBrush, GetTriangle("tl", h2 / 3, w2, h2));

            if (tr)
                e.Graphics.FillPolygon(blueBrush, GetTriangle("tr", h2 / 3, w2, h2));
            else
                e.Graphics.FillPolygon(blackBrush, GetTriangle("tr", h2 / 3, w2, h2));

            if (bl)
                e.Graphics.FillPolygon(blueBrush, GetTriangle("bl", h2 / 3, w2, h2));
            else
                e.Graphics.FillPolygon(blackBrush, GetTriangle("bl", h2 / 3, w2, h2));

            if (br)
                e.Graphics.FillPolygon(blueBrush, GetTriangle("br", h2 / 3, w2, h2));
            else
                e.Graphics.FillPolygon(blackBrush, GetTriangle("br", h2 / 3, w2, h2));
        }
        #endregion

        #region Mouse
        private void RALRIRONumericUpDown_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A click acts on whichever zone the last MouseMove marked. MouseMove sets only one flag,
        /// so one step is applied. A ReadOnly control ignores the click.
        /// </summary>
        private void RALRIRONumericUpDown_MouseClick(object sender, MouseEventArgs e)
        {
            if (ro)
                return;
            // Adding can overshoot and is then clamped: with v 130, step_large 20 and max 140, a
            // top-right click gives 150, clamped to 140. The event is still raised when v was
            // already at the bound and does not change.
            if (tl)
            {
                v = v + this.step_small;
                if (v > max)
                    v = max;
                this.Refresh();
                RaiseValueChangedEvent();
            }
            if (tr)
            {
                v = v + this.step_large;
                if (v > max)
                    v = max;
                this.Refresh();
                RaiseValueChangedEvent();
            }
            if (bl)
            {
                v = v - this.step_small;
                if (v < min)
                    v = min;
                this.Refresh();
                RaiseValueChangedEvent();
            }
            if (br)
            {
                v = v - this.step_large;
                if (v < min)
                    v = min;
                this.Refresh();
                RaiseValueChangedEvent();
            }
        }

        /// <summary>
        /// Clearing every flag means a click that arrives before the next MouseMove changes
        /// nothing.
        /// </summary>
        private void RALRIRONumericUpDown_MouseLeave(object sender, EventArgs e)
        {
            ((RALRIRONumericUpDown)sender).Cursor = Cursors.Default;
            tl = tr = bl = br = false;
            this.Refresh();
        }

        /// <summary>
        /// Shows the hand cursor and repaints so the newly marked zone turns blue.
        /// </summary>
        private void Focus(object sender)
        {
            ((RALRIRONumericUpDown)sender).Cursor = Cursors.Hand;
            this.Refresh();
        }

        /// <summary>
        /// Recomputes h2 and w2 itself because it can run before the first paint. Zones are tested
        /// in the order tl, tr, bl, br, and the first match returns, so at most one flag is set. X
        /// is inclusive at both edges, while Y excludes the top edge. For a 40x20 control, x 1..15
        /// is the left column, x 24..38 the right column, y 2..10 the top half and y 11..19 the
        /// bottom half.
        /// </summary>
        private void RALRIRONumericUpDown_MouseMove(object sender, MouseEventArgs e)
        {
            h2 = this.Height / 2;
            w2 = (this.Height / 4) * 3;
            tl = tr = bl = br = false;

            Rectangle r = GetRectangle("tl", w2, h2);
            if (e.X >= r.X && e.X <= r.X + r.Width && e.Y > r.Y && e.Y <= r.Y + r.Height)
            {
                tl = true;
                this.Focus(sender);
                return;
            }
            r = GetRectangle("tr", w2, h2);
            if (e.X >= r.X && e.X <= r.X + r.Width && e.Y > r.Y && e.Y <= r.Y + r.Height)
            {
                tr = true;
                this.Focus(sender);
                return;
            }
            r = GetRectangle("bl", w2, h2);
            if (e.X >= r.X && e.X <= r.X + r.Width && e.Y > r.Y && e.Y <= r.Y + r.Height)
            {
                bl = true;
                this.Focus(sender);
                return;
            }
            r = GetRectangle("br", w2, h2);
            if (e.X >= r.X && e.X <= r.X + r.Width && e.Y > r.Y && e.Y <= r.Y + r.Height)
            {
                br = true;
                this.Focus(sender);
                return;
            }

            // Reached only when no zone matched. It restores the default cursor and repaints to
            // remove any earlier highlight.
            if ((!tl) && (!tr) && (!bl) && (!br))
            {
                ((RALRIRONumericUpDown)sender).Cursor = Cursors.Default;
                this.Refresh();
            }
        }
        #endregion

        #region InitializeComponents

        /// <summary>
        /// The GDI brushes and pen are released whether or not components is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                blackBrush.Dispose();

                blackPen.Dispose();
                blueBrush.Dispose();
                whiteBrush.Dispose();

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RALRIRONumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RALRIRONumericUpDown";
            this.Size = new System.Drawing.Size(196, 169);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RALRIRONumericUpDown_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RALRIRONumericUpDown_MouseClick);
            this.MouseEnter += new System.EventHandler(this.RALRIRONumericUpDown_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RALRIRONumericUpDown_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RALRIRONumericUpDown_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
