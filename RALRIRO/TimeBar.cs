/*
 * A horizontal slider with one thumb over the range Min..Max, drawn by its own Paint handler. A
 * left-button click or drag turns the pointer's x into a value through GetValueForPosition. The
 * Value setter then clamps that value, stores the thumb's pixel position, raises ScrollingEvent
 * and repaints. Paint measures the Max and |Min| labels to size the left and right borders, so the
 * pixel mapping uses the borders from the latest paint. An optional box shows PercValue, which
 * callers set directly and which is not computed from Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RALRIRO {
public class TimeBar : UserControl
{
    /// <summary>
    /// Taken from SystemPens, so Dispose leaves it alone, while brushSlider is created here and
    /// disposed there.
    /// </summary>
    Pen penLine;
    Brush brushSlider;
    /// <summary>
    /// Built on the first Paint and flagged by brushes_initialized. Their endpoints keep that
    /// paint's layout even if Width or the borders change later.
    /// </summary>
    LinearGradientBrush brushLG1, brushLG2;
    bool brushes_initialized;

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

    #region private fields

    int min, max;
    int ms_min, ms_max;
    int pos;
    /// <summary>
    /// Pixel widths kept free at each end of the track. The constructor's 30 is replaced on every
    /// paint by the measured label widths.
    /// </summary>
    int border_left, border_right;
    int slider_width, slider_height;

    #endregion private fields

    /// <summary>
    /// Current value, kept within min..max by the Value setter, with pos as its pixel x.
    /// </summary>
    private int v;
    int perc_value;
    public int PercValue
    {
        get { return perc_value; }
        set { perc_value = value; }
    }

    bool show_percentage = true;
    public bool ShowPercentage
    {
        get { return show_percentage; }
        set { show_percentage = value; }
    }

    /// <summary>
    /// Entry stored by AddSwitchPoint: a span pos_start..pos_end in value units, a colour and a
    /// flag.
    /// </summary>
    public class switchpoints
    {
        public int pos_start, pos_end;
        public Color col;
        public bool block_or_line;
    }

    List<switchpoints> switchp;

    /// <summary>
    /// Creates the list on first use and keeps duplicates as separate entries. It returns the new
    /// entry so the caller can change it later.
    /// </summary>
    public switchpoints AddSwitchPoint(int start, int end, Color col, bool b)
    {
        if (switchp == null)
            switchp = new List<switchpoints>(0);

        switchpoints sp = new switchpoints();
        sp.pos_start = start;
        sp.pos_end = end;
        sp.col = col;
        sp.block_or_line = b;

        switchp.Add(sp);

        return sp;
    }

    public void ClearSwitchPoints()
    {
        if (switchp != null)
            switchp.Clear();
    }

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

    public int MsMax
    {
        get { return ms_max; }
        set { ms_max = value; }
    }
    public int MsMin
    {
        get { return ms_min; }
        set { ms_min = value; }
    }

    /// <summary>
    /// Linear map from pixel x to value, without clamping. Example: with Width 400, borders 30, Min
    /// -150 and Max 150, p = 200 gives (170 / 340) * 300 = 150, so the result is -150 + 150 = 0.
    /// Points outside the track give values outside Min..Max, which the Value setter clamps. The
    /// cast truncates toward zero, so p = 29 still yields -150.
    /// </summary>
    public int GetValueForPosition(int p)
    {
        return Min + (int)(
            (p - border_left)
            / (double)(Width - border_left - border_right) * (Max - Min));
    }

    public int Value
    {
        get { return v; }
        // Clamps to max first and then to min, so the result is min if min exceeds max. The event
        // fires before Refresh, which repaints at once.
        set
        {
            v = value;
            if (v > max) v = max;
            if (v < min) v = min;
            // pos depends on Width and the borders at the time of the call. Paint works it out
            // again, so the thumb follows a resize or a change of the borders.
            pos = GetPositionForValue(v);

            RaiseScrollingEvent(null);
            Refresh();
        }
    }

    /// <summary>A drag with the left button down sets Value from the pointer's position.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Passing the press on to OnMouseMove makes a single left click move the thumb to the
        // pointer without any drag.
        OnMouseMove(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (e.Button == MouseButtons.Left && Enabled)
            Value = GetValueForPosition(e.X);
    }

    /// <summary>
    /// Inverse of GetValueForPosition after clamping. With the numbers above, v = 0 gives 30 + 150
    /// * 340 / 300 = 200. When Max equals Min the integer divisor is zero and a
    /// DivideByZeroException is thrown.
    /// </summary>
    public int GetPositionForValue(int v)
    {
        if (v < Min) v = Min;
        if (v > Max) v = Max;
        return border_left + (int)(
            (double)(v - Min) * (Width - border_left - border_right)
            / (Max - Min));

    }

    /// <summary>
    /// InitializeComponent runs first because it attaches TimeBar_Paint. The default range
    /// -150..150 puts 0 at the centre of the track.
    /// </summary>
    public TimeBar()
    {
        InitializeComponent();
        DoubleBuffered = true;
        penLine = SystemPens.ControlText;
        brushSlider = new SolidBrush(Color.Gainsboro);

        Min = -150;
        Max = 150;

        border_left = 30;
        border_right = 30;

        slider_width = 6;
        slider_height = 12;

        Width = 400;
        Refresh();
    }

    #region Overrides

    private void TimeBar_Paint(object sender, PaintEventArgs e)
    {
        try
        {
            string maxString = max.ToString();
            SizeF maxStringSize = e.Graphics.MeasureString(maxString, SystemFonts.DialogFont);
            // The Max label is drawn at the left edge, so its width becomes the left border, and
            // the |Min| label sets the right border the same way.
            border_left = (int)maxStringSize.Width;

            string minString = Math.Abs(min).ToString();
            SizeF minStringSize = e.Graphics.MeasureString(minString, SystemFonts.DialogFont);
            border_right = (int)minStringSize.Width;

            int innerWidth = Width - border_left - border_right;
            int Height_ = Height;
            int mid_y = (int)((double)Height_ / 2);

            int x_left = border_left;
            int x_right = Width - border_right;
            // Centre of the track. With Width 400 and borders 30, x_mid = 170 + 30 = 200.
            int x_mid = (int)(((double)innerWidth) / 2) + border_left;
            // Recomputed here so the thumb matches the borders just measured.
            pos = GetPositionForValue(v);

            if (!brushes_initialized)
            {
                brushLG1 = new LinearGradientBrush(
                    new Point(x_left,0),
                    new Point(x_mid,0),
                    Color.FromArgb(150, 130, 201, 58), 
                    Color.White);
                brushLG2 = new LinearGradientBrush(
                    new Point(x_mid, 0),
                    new Point(x_right, 0),
                    Color.White, 
                    Color.FromArgb(150, 130, 201, 58));
                brushes_initialized = true;
            }
            // The two gradients meet at x_mid and fade from the tint at each end to white in the
            // middle.
            e.Graphics.FillRectangle(brushLG1, new Rectangle(x_left, 0, innerWidth / 2, Height));
            e.Graphics.FillRectangle(brushLG2, new Rectangle(x_mid, 0, innerWidth / 2, Height));

            e.Graphics.DrawLine(penLine, border_left, (int)(Height_ / 2.0), innerWidth + border_left, (int)(Height_ / 2.0));
            // The thumb is slider_width by slider_height, centred on (pos, mid_y). The fill is
            // inset by one pixel so the outline stays visible.
            e.Graphics.DrawRectangle(penLine, new Rectangle(pos - slider_width / 2, mid_y - slider_height / 2, slider_width, slider_height));
            e.Graphics.FillRectangle(brushSlider, new Rectangle(pos - slider_width / 2 + 1, mid_y - slider_height / 2 + 1, slider_width - 1, slider_height - 1));

            // Both labels are centred vertically on the middle of the control.
            e.Graphics.DrawString(maxString, SystemFonts.DialogFont, SystemBrushes.WindowText, new PointF(0, Height_ / 2 - maxStringSize.Height / 2.0f));
            e.Graphics.DrawString(minString, SystemFonts.DialogFont, SystemBrushes.WindowText, new PointF(Width - minStringSize.Width, Height_ / 2 - minStringSize.Height / 2.0f));

            if (show_percentage)
            {
                string perc_value_string = perc_value.ToString() + "%";
                // With Width 400, the box starts at x = 280 when Value is below the midpoint and
                // at x = 120 otherwise, and it spans the full height.
                int rect_x;
                int rect_y = 0;

                // The box is placed on the opposite side from the value so it does not cover the
                // thumb. The test compares against the midpoint of min..max.
                if (Value < ((min + max) / 2))
                    rect_x = (Width / 2) + (Width / 5);
                else
                    rect_x = (Width / 2) - (Width / 5);

                int rect_width;
                int rect_height;
                float string_y;

                SizeF perc_string_size = e.Graphics.MeasureString(perc_value_string, SystemFonts.DialogFont);
                // Adds two pixels of padding on each side of the text, which is drawn at rect_x +
                // 2.
                rect_width = (int)perc_string_size.Width + 4;
                rect_height = Height;
                string_y = Height / 2.0f - perc_string_size.Height / 2.0f;

                e.Graphics.FillRectangle(brushSlider, new Rectangle(rect_x, rect_y, rect_width, rect_height));
                e.Graphics.DrawString(perc_value_string, SystemFonts.DialogFont, SystemBrushes.WindowText, new PointF(rect_x + 2, string_y));
            }
        }
        catch (Exception)
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The gradient brushes exist only after the first paint.
            if (brushes_initialized)
            {
                brushLG1.Dispose();
                brushLG2.Dispose();
            }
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
        // TimeBar
        // 
        this.Name = "TimeBar";
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeBar_Paint);
        this.ResumeLayout(false);

    }
    #endregion

}
}
