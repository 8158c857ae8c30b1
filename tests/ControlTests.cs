/*
 * Checks three custom controls on their own, without a window: TimeBar, RALRIRONumericUpDown and
 * Slider2, each fed mouse input by calling its protected handlers.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using RALRIRO;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class ControlTests
    {
        /// <summary>
        /// Invokes the control's non-public mouse handler by reflection with a left click at (x,
        /// 5), so no shown window or real pointer is needed.
        /// </summary>
        static void Mouse(Control c, string method, int x)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
        }

        [Fact]
        public void TimeBar_DragSetsValueWithinMinMaxAndRaisesScrolling()
        {
            TimeBar bar = new TimeBar { Width = 400, Min = 0, Max = 100 };
            int raised = 0;
            bar.ScrollingEvent += (s, e) => raised++;
            // A press at x=200 on a 400-wide bar spanning 0..100 gives 50; x=1000 lies past the
            // end and is held at Max.
            Mouse(bar, "OnMouseDown", 200);
            Assert.Equal(50, bar.Value);
            Mouse(bar, "OnMouseMove", 1000);
            Assert.Equal(100, bar.Value);
            Assert.Equal(2, raised);
            bar.Enabled = false;
            Mouse(bar, "OnMouseMove", 200);
            Assert.Equal(100, bar.Value);
        }

        [Fact]
        public void NumericUpDown_ArrowClickSteps_UnlessReadOnly()
        {
            RALRIRONumericUpDown box = new RALRIRONumericUpDown { Value = 50 };
            Mouse(box, "OnMouseMove", 5);
            Mouse(box, "OnMouseClick", 5);
            Assert.Equal(51m, box.Value);
            box.ReadOnly = true;
            Mouse(box, "OnMouseClick", 5);
            Assert.Equal(51m, box.Value);
        }

        [Fact]
        public void Slider2_UserMoveRaisesValueChanged_CodeDoesNot()
        {
            Slider2 slider = new Slider2 { Width = 100, SliderLeftMargin = 10, SliderRightMargin = 10, SliderPositions = 2 };
            int raised = 0;
            slider.ValueChangedEvent += (s, e) => raised++;
            // Setting Value in code must not count; the press at 85 leaves raised at 0, and the
            // press at 12 moves to position 0 and raises once.
            slider.Value = 1;
            Mouse(slider, "OnMouseDown", 85);
            Assert.Equal(0, raised);
            Mouse(slider, "OnMouseDown", 12);
            Assert.Equal(0, slider.Value);
            Assert.Equal(1, raised);
        }
    }
}
