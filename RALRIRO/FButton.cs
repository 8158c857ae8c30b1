/*
 * Animates a button's background with a WinForms timer that blends two colors while Flashing is
 * true. The upper color is restored whenever flashing starts or stops.
 */
namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Button whose background, while Flashing, fades from ColorUpper to ColorLower and back,
    /// once every FlashPeriod milliseconds in FlashStep steps each way.
    /// </summary>
    public class FButton : Button
    {
        Color colorUpper = SystemColors.Control, colorLower = Color.White;
        readonly Timer timer = new Timer();
        /// <summary>
        /// SetInterval runs only from the FlashPeriod and FlashStep setters, so until one of them
        /// is assigned the timer keeps its own default interval.
        /// </summary>
        double flashPeriod = 300.0;
        int flashStep = 10, step;
        bool flashing;

        public FButton()
        {
            timer.Tick += Timer_Tick;
            BackColor = colorUpper;
        }

        public Color ColorUpper
        {
            get { return colorUpper; }
            // While flashing, a new upper color shows from the next tick.
            set { colorUpper = value; if (!flashing) BackColor = value; }
        }
        public Color cUpper
        {
            get { return ColorUpper; }
            set { ColorUpper = value; }
        }
        public Color ColorLower
        {
            get { return colorLower; }
            set { colorLower = value; }
        }
        public double FlashPeriod
        {
            get { return flashPeriod; }
            set { flashPeriod = value; SetInterval(); }
        }
        public int FlashStep
        {
            get { return flashStep; }
            // Keeping at least one step avoids dividing, or taking a remainder, by zero in
            // SetInterval and Timer_Tick.
            set { flashStep = Math.Max(1, value); SetInterval(); }
        }

        public bool Flashing
        {
            get { return flashing; }
            set
            {
                flashing = value;
                step = 0;
                timer.Enabled = value;
                BackColor = colorUpper;
            }
        }

        void SetInterval()
        {
            timer.Interval = Math.Max(1, (int)(flashPeriod / flashStep));
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            step = (step + 1) % (2 * flashStep);
            // f rises from 0 to 1 over flashStep ticks and then falls back. With 10 steps, step 13
            // gives f = 0.7. With FlashPeriod 300 the interval is 30 ms, so one full cycle of 20
            // ticks takes 600 ms.
            double f = (double)(step < flashStep ? step : 2 * flashStep - step) / flashStep;
            BackColor = Color.FromArgb(
                (int)(colorUpper.R + (colorLower.R - colorUpper.R) * f),
                (int)(colorUpper.G + (colorLower.G - colorUpper.G) * f),
                (int)(colorUpper.B + (colorLower.B - colorUpper.B) * f));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
