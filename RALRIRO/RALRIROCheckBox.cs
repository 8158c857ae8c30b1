/*
 * A user-drawn check box: it paints its caption, then a square box to the right of the caption,
 * and toggles when a click lands inside that box. Paint computes the box bounds into
 * box_x_start..box_y_stop, and MouseMove and MouseClick read those bounds for hit testing, so hit
 * tests use the geometry of the last paint. The checked state lives in v. Its setters differ in
 * events: Checked always raises CheckedChanged, setValue raises it only on a real change, and
 * setValueNoEvents and neChecked never raise it. Mouse handlers keep check_area_has_focus current,
 * and Paint reads it to tint the box.
 */
namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class RALRIROCheckBox : UserControl
    {
        /// <summary>
        /// Box bounds in client pixels, written only by Paint. They stay 0 until the first paint,
        /// so earlier hit tests match only the point (0,0).
        /// </summary>
        int box_x_start;
        int box_x_stop;
        int box_y_start;
        int box_y_stop;
        int box_size;

        System.Drawing.Color colTick;
        private string text;

        /// <summary>
        /// The checked state behind Checked, nChecked and every setter.
        /// </summary>
        bool v;
        /// <summary>
        /// True while the pointer counts as over the box; Paint then fills the box with the
        /// translucent blue brush.
        /// </summary>
        bool check_area_has_focus;
        /// <summary>
        /// Stored and returned by UseVisualStyleBackColor, but not read by any drawing here.
        /// </summary>
        bool vsbc;

        System.Drawing.Brush WhiteBrush;
        System.Drawing.Brush BlackBrush;
        System.Drawing.Brush GreyBrush;
        System.Drawing.Brush GreenBrush;
        System.Drawing.Brush blueBrush;
        System.Drawing.Pen BlackPen;
        System.Drawing.Pen GreyPen;
        System.Drawing.Pen GreenPen;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A public field separate from the inherited Tag property; the constructor sets the
        /// property, not this field.
        /// </summary>
        public string tag;

        #region Value Change

        public delegate void CheckChanged(object sender, EventArgs e);
        public event CheckChanged CheckedChanged;

        /// <summary>
        /// Always passes null as the event args, whatever e is.
        /// </summary>
        protected virtual void RaiseCheckChangedEvent(EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, null);
        }

        /// <summary>
        /// Compares before assigning, so the event fires only when the value really changes. It
        /// repaints before raising, so handlers see the new state already drawn.
        /// </summary>
        public void setValue(bool b)
        {
            bool evt = false;

            if(!v.Equals(b))
                evt = true;

            v = b;
            this.Refresh();

            if(evt)
                RaiseCheckChangedEvent(null);
        }

        public void setValueNoEvents(bool b)
        {
            v = b;
            this.Refresh();
        }

        /// <summary>
        /// Goes through neChecked, so toggling this way raises no CheckedChanged.
        /// </summary>
        public void FlipChecked()
        {
            if(this.Checked)
                this.neChecked = false;
            else
                this.neChecked = true;
        }

        public bool nChecked
        {
            get
            {
                return !v;
            }
        }

        #endregion

        #region Get/Set

        /// <summary>
        /// Stored in a private field that Paint reads; setting it does not repaint, so the caption
        /// updates on the next paint.
        /// </summary>
        public override string Text
        {
            
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public bool Checked
        {
            get
            {
                return v;
            }

            // Raises CheckedChanged even when the value is unchanged, and raises it before
            // repainting, the opposite order to setValue.
            set
            {
                v = value;
                RaiseCheckChangedEvent(null);
                this.Refresh();
            }
        }

        /// <summary>
        /// Write-only: sets the state and repaints without raising an event.
        /// </summary>
        public bool neChecked
        {
            set
            {
                v = value;
                this.Refresh();
            }
        }

        public bool UseVisualStyleBackColor
        {
            get
            {
                return vsbc;
            }

            set
            {
                vsbc = value;
            }
        }

        public System.Drawing.Color TickColor
        {
            get
            {
                return colTick;
            }

            set
            {
                colTick = value;
            }
        }

        /// <summary>
        /// Side length of the box in pixels. Paint reads it; setting it does not repaint.
        /// </summary>
        public int BoxSize
        {
            get
            {
                return box_size;
            }
            set
            {
                box_size = value;
            }
        }

        #endregion

        #region Constructors

        public RALRIROCheckBox()
        {
            this.InitializeComponent();
            // UserPaint with AllPaintingInWmPaint hands all drawing to the Paint handler.
            // DoubleBuffer draws offscreen first, so the frequent Refresh calls from mouse moves
            // do not flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            v = false;
            check_area_has_focus = false;
            TickColor = System.Drawing.SystemColors.ControlDark;
            BoxSize = 12;
            this.Tag = "Not Set";
            Text = "";
            WhiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            BlackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            GreyBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
            // Alpha 150 makes the tick partly transparent; the blue hover brush below uses alpha
            // 50 for a light tint.
            GreenBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(150, 130, 201, 58));
            blueBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(50, System.Drawing.Color.FromArgb(0, 0, 255)));
            BlackPen = new System.Drawing.Pen(BlackBrush, 1);
            GreyPen = new System.Drawing.Pen(GreyBrush);
            GreenPen = new System.Drawing.Pen(GreenBrush);
        }

        #endregion

        #region Draw Blue Focus

        /// <summary>
        /// The hit test includes both edges of the box. It repaints on every move, inside or
        /// outside the box, so the tint follows the pointer.
        /// </summary>
        private void RALRIROCheckBox_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            int x_start = box_x_start;
            int y_start = box_y_start;
            int x_stop = box_x_stop;
            int y_stop = box_y_stop;
            if(x >= x_start && x <= x_stop && y >= y_start && y <= y_stop)
            {
                if(!check_area_has_focus)
                    this.Refresh();

                check_area_has_focus = true;

                this.Refresh();
            }
            else
            {
                if(check_area_has_focus)
                    this.Refresh();

                check_area_has_focus = false;
                this.Refresh();
            }
        }

        /// <summary>
        /// Entering anywhere in the control sets the hover flag, so the box shows tinted until the
        /// next MouseMove rechecks the position. The hand cursor covers the whole control, not just
        /// the box.
        /// </summary>
        private void RALRIROCheckBox_MouseEnter(object sender, EventArgs e)
        {
            check_area_has_focus = true;
            ((RALRIROCheckBox)sender).Cursor = Cursors.Hand;
            this.Refresh();  
        }




        #endregion

        #region Handle Value Switch

        /// <summary>
        /// Toggles only when the click falls within the bounds from the last paint. It sets the
        /// state without events, then raises exactly one CheckedChanged after the repaint.
        /// </summary>
        private void RALRIROCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            int x_start = box_x_start;
            int y_start = box_y_start;
            int x_stop = box_x_stop;
            int y_stop = box_y_stop;
            if(x >= x_start && x <= x_stop && y >= y_start && y <= y_stop)
            {
                if(v)
                {
                    setValueNoEvents(false);
                    RaiseCheckChangedEvent(null);
                }
                else
                {
                    setValueNoEvents(true);
                    RaiseCheckChangedEvent(null);
                }
            }
        }

        #endregion

        #region Handle No-Focus



        /// <summary>
        /// Clears the tint and restores the cursor when the pointer leaves the control.
        /// </summary>
        private void RALRIROCheckBox_MouseLeave(object sender, EventArgs e)
        {
            check_area_has_focus = false;
            ((RALRIROCheckBox)sender).Cursor = Cursors.Default;
            this.Refresh();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.BlackBrush.Dispose();
                this.BlackBrush.Dispose();
                this.GreenBrush.Dispose();
                this.GreenPen.Dispose();
                this.GreyBrush.Dispose();
                this.GreyPen.Dispose();
                this.WhiteBrush.Dispose();
                this.blueBrush.Dispose();
                this.BlackPen.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RALRIROCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RALRIROCheckBox";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RALRIROCheckBox_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RALRIROCheckBox_MouseClick);
            this.MouseEnter += new System.EventHandler(this.RALRIROCheckBox_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RALRIROCheckBox_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RALRIROCheckBox_MouseMove);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Draws the caption at Margin.Left, roughly centred vertically, then places the box after
        /// the text with a further gap of Margin.Left. For Margin.Left 3, text width 40, box size
        /// 12 and Height 20: box_x_start = 3+40+3 = 46, box_x_stop = 58, box_y_start = 10-6 = 4,
        /// box_y_stop = 16.
        /// </summary>
        private void RALRIROCheckBox_Paint(object sender, PaintEventArgs e)
        {
            SizeF s = e.Graphics.MeasureString(Text, SystemFonts.DialogFont);
            e.Graphics.DrawString(Text, SystemFonts.DialogFont, BlackBrush, Margin.Left, (int)((Height/2)-(s.Height/2f))+2);  

            box_x_start = (int)(Margin.Left + s.Width + Margin.Left);
            box_x_stop = box_x_start + box_size;

            box_y_start = (this.Height / 2) - (box_size / 2);
            box_y_stop = (this.Height / 2) + (box_size / 2);

            if(check_area_has_focus)
            {
                e.Graphics.FillRectangle(this.blueBrush, box_x_start, box_y_start, box_size, box_size);
            }
            else
            {
                e.Graphics.FillRectangle(this.WhiteBrush, box_x_start, box_y_start, box_size, box_size);
            }

            e.Graphics.DrawRectangle(BlackPen, box_x_start, box_y_start, box_size, box_size);

            // The tick is two strokes meeting at a low point, each drawn twice one pixel apart to
            // thicken it. For a box at (46,4) with size 12, the strokes run from (49,10) down to
            // (50,13), then up to (55,7).
            if (Checked)
            {
                int x1 = box_x_start + 3;
                int side_v_point_x = box_x_start + (box_size / 3);
                int y1 = box_y_start + (box_size / 2);
                int side_v_point_y = box_y_stop - 3;
                int x2 = box_x_stop - 3;
                int y2 = box_y_start + 3;

                e.Graphics.DrawLine(this.GreenPen, x1, y1, side_v_point_x, side_v_point_y);
                e.Graphics.DrawLine(this.GreenPen, x1, y1 + 1, side_v_point_x, side_v_point_y + 1);
                e.Graphics.DrawLine(this.GreenPen, side_v_point_x, side_v_point_y, x2, y2);
                e.Graphics.DrawLine(this.GreenPen, side_v_point_x, side_v_point_y + 1, x2, y2 + 1);
            }            
        }
    }
}
