/*
 * Three stacked horizontal tracks over Min..Max, each holding coloured blocks and its own thumb.
 * Callers fill the tracks with AddSwitchPoint, label blocks with SetText, place each thumb with
 * SetValue and move the marker inside labelled blocks with TriggerPoint. The track lists live in
 * ln and are created by AddSwitchPoint or ClearSwitchPoints, and until then Paint draws nothing.
 * Paint converts values to pixels on every call. A drag with any button inside the borders
 * repaints and raises ScrollingEvent without changing any value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALRIRO
{
    public class TimeBarMulti : UserControl
    {
        Pen penLine;
        Brush brushSlider;

        public delegate void Scrolling(object sender, EventArgs e);
        public event Scrolling ScrollingEvent;
        /// <summary>
        /// Handlers receive null as the EventArgs, whatever argument is passed in.
        /// </summary>
        protected virtual void RaiseScrollingEvent(EventArgs e)
        {
            if (ScrollingEvent != null)
                ScrollingEvent(this, null);
        }

        /// <summary>
        /// Per-track position of the marker inside a labelled block, in tenths of the block's
        /// width.
        /// </summary>
        int[] trigger_point;
        /// <summary>
        /// line must be 0, 1 or 2 because the array holds three entries, and a larger value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void TriggerPoint(byte line, byte v)
        {
            trigger_point[line] = v;
        }

        /// <summary>
        /// Replaces the label of every block on track sp that already has a non-empty label. Blocks
        /// added with an empty label keep it and stay plain solid blocks. If no lists exist yet,
        /// ClearSwitchPoints creates three empty ones, so the loop runs over nothing instead of
        /// failing on null.
        /// </summary>
        public void SetText(int sp, string s)
        {
            if (ln.lines == null)
            {
                ClearSwitchPoints();
            }

            foreach (var o in ln.lines[sp])
            {
                if (o.s != "")
                {
                    o.s = s;
                }
            }
        }

        /// <summary>
        /// The three lists are created together on first use, so every later call can index tracks
        /// 0..2. start and end are values in Min..Max, not pixels. The entry is returned so the
        /// caller can change it afterwards.
        /// </summary>
        public switchpoints AddSwitchPoint(byte line, int start, int end, Color col, bool b, string s)
        {
            if (ln.lines == null)
            {
                ln.lines = new List<switchpoints>[3];
                ln.lines[0] = new List<switchpoints>(0);
                ln.lines[1] = new List<switchpoints>(0);
                ln.lines[2] = new List<switchpoints>(0);
            }

            switchpoints sp = new switchpoints();
            sp.pos_start = start;
            sp.pos_end = end;
            sp.col = col;
            sp.block_or_line = b;
            sp.s = s;

            ln.lines[line].Add(sp);

            return sp;
        }

        /// <summary>
        /// Empties the three tracks, or creates them if absent. After this call Paint draws the
        /// thumbs even when there are no blocks.
        /// </summary>
        public void ClearSwitchPoints()
        {
            if (ln.lines != null)
            {
                ln.lines[0].Clear();
                ln.lines[1].Clear();
                ln.lines[2].Clear();
            }
            else
            {
                ln.lines = new List<switchpoints>[3];
                ln.lines[0] = new List<switchpoints>(0);
                ln.lines[1] = new List<switchpoints>(0);
                ln.lines[2] = new List<switchpoints>(0);
            }
        }

        /// <summary>
        /// Set in the constructor; only its lines array is created later.
        /// </summary>
        timebarlines ln;

        int min, max;
        /// <summary>
        /// pos holds each track's pixel x as set by SetValue. Paint works positions out again from
        /// v instead of reading pos.
        /// </summary>
        public int[] pos;
        public int[] v;

        int border_left, border_right;
        /// <summary>
        /// bar_offset is set only in the constructor, from Height at that moment, while bar_height
        /// and bar_spacing are recomputed on every paint.
        /// </summary>
        int slider_width, bar_height, bar_spacing, bar_offset; // y-spacing bzw offset

        public int Max
        {
            get { return max; }
            set { max = value; }
        }
        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int GetValueForPosition(int p)
        {
            return Min + (int)((double)(p - border_left) / (Width - border_left - border_right) * (Max - Min));
        }

        /// <summary>
        /// Stores the value unclamped and clamps only the pixel position, so GetValue can return a
        /// value outside Min..Max.
        /// </summary>
        public void SetValue(int line, int value)
        {
            v[line] = value;
            pos[line] = GetPositionForValue(v[line]);
        }

        public int GetValue(int line)
        {
            return v[line];
        }

        public int GetPositionForValue(int v)
        {
            if (v < Min) v = Min;
            if (v > Max) v = Max;
            // As in TimeBar, this divides by zero in integer arithmetic when Max equals Min.
            // Inputs are clamped to Min..Max first.
            return border_left + (int)((double)(v - Min) * (Width - border_left - border_right) / (Max - Min));
        }

        #region event handling
        /// <summary>
        /// Set by a press of any mouse button and cleared on release.
        /// </summary>
        bool dragging = false;
        private void TimeBarMulti_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
        }

        private void TimeBarMulti_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void TimeBarMulti_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Moves over the borders are ignored. Nothing here changes v; the handler only
                // repaints and notifies.
                if (e.Location.X >= border_left && e.Location.X <= Width - border_right)
                {
                    Refresh();
                    RaiseScrollingEvent(null);
                }
            }

        }
        #endregion


        /// <summary>
        /// With the designer height of 26 pixels, bar_offset starts as 26 / 24 = 1.
        /// </summary>
        public TimeBarMulti()
        {
            InitializeComponent();
            DoubleBuffered = true;
            penLine = SystemPens.ControlText;
            brushSlider = new SolidBrush(Color.Gainsboro);
            pos = new int[3];
            v = new int[3];
            trigger_point = new int[3];

            ln = new timebarlines();

            Min = 0;
            Max = 15000;

            border_left = 10;
            border_right = 10;

            slider_width = 6;
            // Each marker starts at 8 tenths, which is 80 percent of the way across a labelled
            // block.
            trigger_point[0] = trigger_point[1] = trigger_point[2] = 8;

            bar_height = (int)(Height / 4.0);
            bar_spacing = (int)(Height / 3.0);
            bar_offset = (int)(Height / 24.0);
      
            Width = 400;

            Refresh();
        }

        #region Overrides

        private void TimeBarMulti_Paint(object sender, PaintEventArgs e)
        {
            // positions for the triangle markers
            int[] tmp_pos = new int[3];

            // if nothing to draw, just exit
            if (ln == null) return;
            // Until the lists exist nothing is drawn, not even the thumbs.
            if (ln.lines == null) return;

            // move triangle markers to values
            tmp_pos[0] = GetPositionForValue(v[0]);
            tmp_pos[1] = GetPositionForValue(v[1]);
            tmp_pos[2] = GetPositionForValue(v[2]);

            try
            {
                // The top of track i is bar_spacing * i + bar_offset * (i + 1). With Height 26,
                // bar_height is 6, bar_spacing 8 and the offset 1, so the tracks start at y = 1,
                // 10 and 19.
                bar_height = (int)(Height / 4.0);
                bar_spacing = (int)(Height / 3.0);

                // Index of the current track, used for its top, thumb and trigger point. It
                // advances for null lists too, so each thumb stays on its own track.
                int tmp_i = 0;
                // go over 3 lines
                foreach (List<switchpoints> aln in ln.lines)
                {
                    if (aln != null)
                    {
                        if (aln.Count > 0)
                        {
                            // draw rectangles of lines
                            foreach (switchpoints sp in aln)
                            {
                                // Entries with block_or_line false draw nothing.
                                if (sp.block_or_line) // masks
                                {
                                    int pos_start, pos_width;
                                    // GetPositionForValue clamps both ends, so a block reaching
                                    // past Min or Max is cut off at the ends of the track.
                                    pos_start = GetPositionForValue(sp.pos_start);
                                    pos_width = GetPositionForValue(sp.pos_end) - pos_start;

                                    int pos_top, pos_height;
                                    pos_top = ((bar_spacing * tmp_i) + (bar_offset * (tmp_i + 1)));
                                    pos_height = bar_height;

                                    SolidBrush brushLine = new SolidBrush(sp.col);
                                    if (sp.s != "")
                                    {
                                        // A labelled block is filled with its colour at alpha 200,
                                        // and the opaque marker and the text are drawn over it.
                                        Brush brushBlock = new SolidBrush(Color.FromArgb(200, brushLine.Color));
                                        e.Graphics.FillRectangle(
                                            brushBlock, new Rectangle(pos_start, pos_top, pos_width, pos_height));
                                        brushBlock.Dispose();
                                        // The marker is 4 pixels wide, centred trigger_point
                                        // tenths of the way across the block. Example: a block
                                        // from x 100 to 200 with trigger point 8 puts the marker's
                                        // left edge at 100 + 80 - 2 = 178.
                                        e.Graphics.FillRectangle(
                                            brushLine, new Rectangle(pos_start + ((pos_width * trigger_point[tmp_i]) / 10) - 2, pos_top, 4, pos_height));

                                        SizeF size_of_string =
                                            e.Graphics.MeasureString(sp.s, SystemFonts.DialogFont);
                                        // The text starts 5 pixels in, with its top 1.5 text
                                        // heights above the block's bottom edge.
                                        e.Graphics.DrawString(sp.s, SystemFonts.DialogFont, SystemBrushes.ActiveCaptionText, new PointF(pos_start + 5, pos_top + pos_height - (size_of_string.Height / 2) * 3));
                                    }
                                    else
                                        e.Graphics.FillRectangle(
                                            brushLine, new Rectangle(pos_start, pos_top, pos_width, pos_height));

                                    // Brushes made for each block are disposed straight after use,
                                    // while brushSlider lives as long as the control.
                                    brushLine.Dispose();
                                }
                            }
                        }
                    }

                    // draw pure line
                    e.Graphics.DrawRectangle(penLine, new Rectangle(tmp_pos[tmp_i] - slider_width / 2,
                            ((bar_spacing * tmp_i) + (bar_offset * (tmp_i + 1))), slider_width, bar_height));
                    // Each track's thumb spans the full bar_height at its value's x and is drawn
                    // whether or not the track has blocks.
                    e.Graphics.FillRectangle(brushSlider, new Rectangle(tmp_pos[tmp_i] - slider_width / 2 + 1,
                        1 + ((bar_spacing * tmp_i) + (bar_offset * (tmp_i + 1))), slider_width - 1, bar_height - 1));
                    tmp_i++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// penLine comes from SystemPens and is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                brushSlider.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimeBarMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeBarMulti";
            this.Size = new System.Drawing.Size(1169, 26);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeBarMulti_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeBarMulti_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeBarMulti_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeBarMulti_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// One block on a track. pos_start and pos_end are values in Min..Max, and block_or_line
        /// must be true for the block to be drawn. s is the label, and an empty s means the block
        /// has no label.
        /// </summary>
        public class switchpoints
        {
            public int pos_start, pos_end;
            public Color col;
            public bool block_or_line;
            public string s;
        }

        /// <summary>
        /// Wraps the array of three track lists. lines stays null until AddSwitchPoint,
        /// ClearSwitchPoints or SetText creates it.
        /// </summary>
        public class timebarlines
        {
            public List<switchpoints>[] lines;
        }
    }
}
