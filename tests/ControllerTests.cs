/*
 * Drives the main window, loaded with a config read from the controller, through its gear,
 * download, servo, steering, frame rate and door handlers, and checks the reports the controller
 * received. Reports are picked out by their command byte with Plug.Sent and read by position, with
 * 16-bit values read big-endian through BE16. Handlers run by name through Window, and timer ticks
 * are run by hand, so the order of Poll and tick calls decides what state the window sees. The
 * constructor resets the device list and the recorded reports before each test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALRIRO;
using Xunit;

namespace Tests
{
    /// <summary>The controller settings and actions, run through the window with a config loaded from the controller stand-in.</summary>
    [Collection("ui")]
    public class ControllerTests
    {
        public ControllerTests()
        {
            // Empties the device list file and resets the device records, so each test starts with
            // nothing received.
            Plug.Reset();
        }


        /// <summary>
        /// Reads a big-endian 16-bit value from bytes i and i+1; bytes 0x07 and 0xB7 give 1975.
        /// </summary>
        static int BE16(byte[] q, int i) { return q[i] << 8 | q[i + 1]; }

        [Fact]
        public void RetractAndExtend_SendStickSequences_AndTheButtonsFollowTheGear()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Click("button8_Click");
                Assert.Equal(6, Plug.Sent(0x4B).Last()[2]);
                Assert.NotEmpty(Plug.Sent(0x41));
                // Each Poll reads the controller's state and each tick of tmrControlButtons
                // redraws the panel text and buttons; two polls take the gear from busy to
                // retracted.
                w.Poll();
                w.Click("tmrControlButtons_Tick");
                Assert.Equal("Gear is: Busy Retracting", w.Get<string>("panel2text"));
                w.Poll();
                w.Click("tmrControlButtons_Tick");
                Assert.Equal("Gear is: Retracted", w.Get<string>("panel2text"));
                Assert.False(w.Get<Button>("btnRetract").Enabled);
                Assert.True(w.Get<Button>("btnExtend").Enabled);
                // The config is unloaded and loaded again while the gear stays retracted.
                Ui.Set(w.Form, "bConfigHasBeenLoaded", false);
                w.Click("tmrControlButtons_Tick");
                // After reloading from the controller, one tick must still show Retracted and keep
                // the Retract button disabled.
                w.Click("loadConfigFromControllerClick");
                w.Click("tmrControlButtons_Tick");
                Assert.Equal("Gear is: Retracted", w.Get<string>("panel2text"));
                Assert.False(w.Get<Button>("btnRetract").Enabled);

                w.Click("button9_Click");
                Assert.Equal(7, Plug.Sent(0x4B).Last()[2]);
                // Extending takes two polls before a single tick shows Extended.
                w.Poll();
                w.Poll();
                w.Click("tmrControlButtons_Tick");
                Assert.Equal("Gear is: Extended", w.Get<string>("panel6text"));
            }
        }

        [Fact]
        public void Download_SendsTheSequencesAndEndPoints_UnlessTheSequenceIsUnderWay()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Click("downloadConfigToControlUnitToolStripMenuItem_Click");
                Assert.NotEmpty(Plug.Sent(0x14));
                Assert.NotEmpty(Plug.Sent(0x22));
                byte[] ends = Plug.Sent(0x16).Single(q => q[2] == 2);
                // Servo 2's end points, 95 and 65 in the loaded config, go out as 1500 + 5*95 =
                // 1975 and 1500 - 5*65 = 1175.
                Assert.Equal(new[] { 1500 + 5 * 95, 1500 - 5 * 65 }, new[] { BE16(ends, 3), BE16(ends, 5) });
                // Servo 2's sequence goes out as two 0x11 reports, for steps 0 and 1 in byte 4.
                Assert.Equal(new[] { 0, 1 }, Plug.Sent(0x11).Where(q => q[2] == 2).Select(q => (int)q[4]).OrderBy(n => n));

                Plug.ClearSent();
                // A running sequence timer makes the download refuse: the body returns false and
                // no sequence reports are sent.
                w.Usb.Timer_Set(500);
                w.Click("downloadConfigToControlUnitToolStripMenuItem_Click");
                Assert.True(w.Dialogs.Showed("Reverse the sequence to the beginning"));
                Assert.False((bool)w.Call("remote_downloadConfigToControlUnit_Body"));
                Assert.Empty(Plug.Sent(0x11));
            }
        }

        [Fact]
        public void SaveInControlUnit_MarksTheConfigValidAndSavesIt()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Click("saveConfigInControlUnitToolStripMenuItem1_Click");
                Assert.Equal(1, Plug.Sent(0x42).Last()[2]);
                Assert.NotEmpty(Plug.Sent(0x41));
                Assert.True(w.Get<bool>("ConfigHasBeenSaved"));
            }
        }

        [Fact]
        public void ServoMove_SelectsTheServo_MovesItLive_AndDeselects()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                FButton move = w.Get<FButton>("fbtn_G2D1_Move");
                // Clicking the Move label of G2D1 selects servo 2 on the controller and enables
                // the time bar for moving it.
                w.Call("MoveLabel_Click", move, System.EventArgs.Empty);
                Assert.Equal(1, Plug.Sent(0x10).Last()[2]);
                Assert.Equal(2, w.Get<int>("endpoint_servo_number"));
                Assert.True(w.Get<TimeBar>("timeBar1").Enabled);

                w.Click("fButton_close_Click");
                // Closing sends servo 2 to its close point, 1500 - 5*65 = 1175, in bytes 2 and 3,
                // with the servo number in byte 4.
                byte[] pos = Plug.Sent(0x12).Last();
                Assert.Equal(2, pos[4]);
                Assert.Equal(1500 - 5 * 65, BE16(pos, 2));
                Assert.True(w.Get<FButton>("fButton_close").Flashing);

                // A second click on the same label deselects: 0 in byte 2, no servo number and the
                // bar disabled.
                w.Call("MoveLabel_Click", move, System.EventArgs.Empty);
                Assert.Equal(0, Plug.Sent(0x10).Last()[2]);
                Assert.Equal(-1, w.Get<int>("endpoint_servo_number"));
                Assert.False(w.Get<TimeBar>("timeBar1").Enabled);
            }
        }

        [Fact]
        public void EndPointBox_SendsTheServosPositions()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Get<RALRIRONumericUpDown>("tb32").Value = 70;
                byte[] q = Plug.Sent(0x35).Last();
                // The report carries servo 2 and its open and close end points: 70 from the box
                // and 65 unchanged.
                Assert.Equal(new[] { 2, 70, 65 }, new int[] { q[2], BE16(q, 3), BE16(q, 5) });
            }
        }

        [Fact]
        public void Steering_ChangesGoToTheController()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Get<RALRIRONumericUpDown>("numericUpDownNGTPOS").Value = 77;
                byte[] nose = Plug.Sent(0x18).Last(q => q[2] == 0);
                // The nose steering entry, with 0 in byte 2, carries 1, the new 77 and 80 in bytes
                // 3 to 5.
                Assert.Equal(new[] { 1, 77, 80 }, new int[] { nose[3], nose[4], nose[5] });
                w.Get<RadioButton>("radioButton2").Checked = true;
                Assert.Equal(1, Plug.Sent(0x18).Last(q => q[2] == 1)[8]);
            }
        }

        [Fact]
        public void FrameRate_GearActive_DoorAll_ClearErrors_AndPwm()
        {
            using (Window w = MainWindowTests.Loaded())
            {
                w.Get<RadioButton>("rbfr3").Checked = true;
                // Choosing rbfr3 sends the frame rate value of _frm18, big-endian in bytes 2 and
                // 3.
                Assert.Equal(w.Conf.servos._frm18.GetFrameRate(), BE16(Plug.Sent(0x1A).Last(), 2));

                Assert.Equal("Gear Active", w.Get<Button>("btnGearActive").Text);
                // button7 toggles the gear of motors[2]: the label turns to Gear NOT Active and
                // Active becomes 0.
                w.Click("button7_Click");
                Assert.Equal("Gear NOT Active", w.Get<Button>("btnGearActive").Text);
                Assert.Equal(0, w.Conf.motors.motors[2].Active);

                // label156 ticks the b box of each door row named here, leaves cbsr1a clear and
                // marks the custom settings as changed.
                w.Click("label156_Click");
                Assert.True(new[] { "cbsr1b", "cbsr4b", "cbsr6b" }.All(n => w.Get<RALRIROCheckBox>(n).Checked));
                Assert.False(w.Get<RALRIROCheckBox>("cbsr1a").Checked);
                Assert.True(w.Get<bool>("CustomSettingsHaveChanged"));

                w.Click("panel7_Click");
                Assert.Equal(new byte[] { 0, 0 }, Plug.Sent(0x59).Last().Skip(2).Take(2));
                w.Click("pWMActiveToolStripMenuItem_Click");
                Assert.NotEmpty(Plug.Sent(0x44));
            }
        }

        [Fact]
        public void LoadedConfig_ShowsRudderReverseAnd21msFrameRate_AndSendsGear3FirstStep()
        {
            MainWindowTests.ControllerWithConfig();
            USB usb = UsbTests.Direct();
            // Steering and frame rate are set on the controller directly before the window exists,
            // so the window must read them back on its first device tick.
            usb.SetSteeringServo(0, 0, 90, 80, 5, 1, 0);
            usb.SetSteeringServo(1, 1, 90, 80, 0, 0, 0);
            usb.ServoSetFramRate(w21());
            using (Window w = new Window())
            {
                w.Connect();
                Assert.True(w.Get<RALRIROCheckBox>("checkBoxRRev").Checked);
                Assert.False(w.Get<RALRIROCheckBox>("checkBoxNGRev").Checked);
                Assert.True(w.Get<RadioButton>("rbfr4").Checked);
                byte[] first = Plug.Sent(0x11).Last(q => q[2] == 4 && q[4] == 0);
                // In the report with 4 in byte 2 and step 0 in byte 4, bytes 6 to 9 carry S4O and
                // S4C and byte 15 carries 1.
                Assert.Equal(new[] { w.Conf.S4O, w.Conf.S4C, 1 }, new[] { BE16(first, 6), BE16(first, 8), first[15] });
            }
        }

        /// <summary>
        /// The frame rate value of a new frm21, set on the controller above and expected to show as
        /// rbfr4.
        /// </summary>
        static int w21() { return new ConfigDL5XX.frm21().GetFrameRate(); }
    }
}
