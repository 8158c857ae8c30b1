/*
 * Sends parts of the configuration to the controller over usb, each guarded by its own changed
 * flag, and handles the form's servo end-point selection, steering and door check boxes, gear
 * status panels, load display and window events. Each UpdateSequence method sends only while its
 * flag is set and then leaves the flag set when UsbCommsAllowed is false, so a later call sends it
 * again. Steering edits go into conf through UserInterfaceToConfig before they are sent. End-point
 * adjustment shares trackbar_selected, first_move_button and iSliderPos: a Move button selects a
 * servo, and Open and Close choose the end that the time bar points at.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALRIRO
{
    public partial class Form1
    {
        #region Download parts

        // Each part keeps its flag set while no controller takes commands, so they go out later.

        /// <summary>Sends the nose gear and rudder steering settings when they changed.</summary>
        private void UpdateSequenceSteeringSettings()
        {
            if (!SteeringSettingsHaveChanged) return;
            ConfigDL5XX.nosegearservo n = conf.other.NoseGearServo;
            ConfigDL5XX.rudderservo r = conf.other.RudderServo;
            // One mode byte serves both servos.
            usb.SetSteeringServo(0, n.Reverse, (byte)n.PositiveTravel, (byte)n.NegativeTravel, (byte)n.Trim, (byte)n.TrimSign, r.Mode);
            // The same Sleep(offset) pause separates every pair of usb commands in these methods.
            Sleep(offset);
            // Index 0 carries the nose gear servo and index 1 the rudder servo.
            usb.SetSteeringServo(1, r.Reverse, (byte)r.PositiveTravel, (byte)r.NegativeTravel, (byte)r.Trim, (byte)r.TrimSign, r.Mode);
            SteeringSettingsHaveChanged = !UsbCommsAllowed;
        }

        /// <summary>Sends the active servo frame rate when it changed.</summary>
        private void UpdateSequenceFrameRateSettings()
        {
            // While ui_init is true the flag stays set, so the frame rate goes out on the first
            // call after initialisation ends.
            if (!FrameRatesHaveChanged || ui_init) return;
            SetFrameRatesBody();
            FrameRatesHaveChanged = !UsbCommsAllowed;
        }

        /// <summary>Sends the gear-door actions and the gear link when they changed.</summary>
        private void UpdateSequenceCustomSettings()
        {
            if (!CustomSettingsHaveChanged) return;
            // The UI is copied into conf first, so the door actions sent below match what is on
            // screen.
            UserInterfaceToConfig();
            ConfigDL5XX.gear_going_up up = conf.geardoorsettings.GearUpSettings;
            ConfigDL5XX.gear_going_down down = conf.geardoorsettings.GearDownSettings;
            // Order is gear going up, then gear going down, then the gear link, each with the six
            // door values G1D1 to G3D2.
            usb.SetCustomSettingsGearDoor_GearGoingUp(up.Type, up.G1D1, up.G1D2, up.G2D1, up.G2D2, up.G3D1, up.G3D2);
            Sleep(offset);
            usb.SetCustomSettingsGearDoor_GearGoingDown(down.Type, down.G1D1, down.G1D2, down.G2D1, down.G2D2, down.G3D1, down.G3D2);
            Sleep(offset);
            usb.SetGearActionsGearLink(conf.geardoorsettings.GearLink);
            CustomSettingsHaveChanged = !UsbCommsAllowed;
        }

        private void ClearServoSettings()
        {
            usb.Servo_Clear_All_Settings();
        }

        private void ClearMotorSettings()
        {
            usb.Motor_Clear_All_Settings();
        }

        private void SetServoOpenAndClosedPositions(int sleep)
        {
            // Servos 0 to 5 are sent in order with Sleep(sleep) after each one, so
            // conf.servos.servos must hold at least six entries.
            for (byte i = 0; i < 6; i++)
            {
                ConfigDL5XX.servo s = conf.servos.servos[i];
                usb.SetServoOpenClosePosition(i, s.Open, s.Closed, s.Direction);
                Sleep(sleep);
            }
        }

        /// <summary>
        /// The sequence type of a gear from its two door sliders: 1 both at 0, 2 the second at 1,
        /// 3 the first at 1, 4 both at 1.
        /// </summary>
        private int GetSequenceType(Slider2 a, Slider2 b)
        {
            // Slider values other than 0 and 1 give numbers outside 1 to 4.
            return 1 + 2 * a.Value + b.Value;
        }

        /// <summary>Servo i's runtime, open and closed end, reverse box and slider.</summary>
        private void ConfigToUserInterfaceServos(int i)
        {
            // Rows follow the servos G1D1, G1D2, G2D1, G2D2, G3D1, G3D2 and columns are runtime,
            // open and closed, so i must be 0 to 5.
            RALRIRONumericUpDown[,] boxes = { { tb11, tb12, tb13 }, { tb21, tb22, tb23 }, { tb31, tb32, tb33 },
                                             { tb41, tb42, tb43 }, { tb51, tb52, tb53 }, { tb61, tb62, tb63 } };
            RALRIROCheckBox[] reverse = { cb_G1D1_Reverse, cb_G1D2_Reverse, cb_G2D1_Reverse, cb_G2D2_Reverse, cb_G3D1_Reverse, cb_G3D2_Reverse };
            Slider2[] sliders = { slG1D1, slG1D2, slG2D1, slG2D2, slG3D1, slG3D2 };
            ConfigDL5XX.servo s = conf.servos.servos[i];
            boxes[i, 0].neValue = s.Runtime;
            boxes[i, 1].neValue = s.Open;
            boxes[i, 2].neValue = s.Closed;
            reverse[i].neChecked = s.bDirection;
            sliders[i].Value = s.NormalConfig;
        }

        private void SetConfig(bool valid)
        {
            usb.SetConfig(valid);
        }

        private void SaveConfig()
        {
            usb.SaveConfig();
            // ConfigHasBeenSaved is set as soon as the usb call returns.
            ConfigHasBeenSaved = true;
        }

        #endregion

        #region Servo end points

        private void EnableServoAdjustments()
        {
            // Servo_Adj takes 1 to turn adjustment on and 0 to turn it off.
            usb.Servo_Adj(1);
        }

        private void DisableServoAdjustments()
        {
            usb.Servo_Adj(0);
        }

        /// <summary>
        /// A Move button selects its servo (Tag "0".."5") for end-point adjustment and moves it to
        /// the end being adjusted; a second click on the same button deselects it.
        /// </summary>
        public void MoveLabelClickBody(object sender)
        {
            FButton button = (FButton)sender;
            // Taken before MoveLabelDeselectAll runs, so the second-click test sees the selection
            // from before the reset.
            bool same = trackbar_selected && button == first_move_button;
            MoveLabelDeselectAll();
            if (same)
            {
                SetGB_ServoInfo(false);
                SetGB_SeqInfo(true);
                return;
            }
            first_move_button = next_move_button = button;
            trackbar_selected = true;
            // The monitor timer stays off while a servo is being adjusted.
            tmrMonitor.Enabled = false;
            EnableServoAdjustments();
            button.BackColor = ColorGreenHighlight;
            // The door sliders are locked and the time bar becomes the control for the selected
            // servo.
            foreach (Slider2 s in new[] { slG1D1, slG1D2, slG2D1, slG2D2, slG3D1, slG3D2 })
                s.Enabled = false;
            timeBar1.Enabled = true;
            // The button's Tag must parse as a byte, or byte.Parse throws; the number reaches the
            // ServoEndpointEvent handlers.
            ServoEndpointEvent(this, new ServoEndpointEventArg { servo_no = byte.Parse(button.Tag.ToString()) });
            SetGB_SeqInfo(false);
            SetGB_ServoInfo(true);
            // The bar goes to 0 for the open end and 100 for the closed end, keeping whichever end
            // was chosen last.
            timeBar1.Value = iSliderPos == SLIDER_OPEN ? 0 : 100;
        }

        /// <summary>Open or Close: adjust that end of the selected servo and move the servo there.</summary>
        private void SelectServoEnd(int slider_pos)
        {
            // Stored even with no servo selected, so the next Move click starts on this end.
            iSliderPos = slider_pos;
            fButton_open.Flashing = slider_pos == SLIDER_OPEN;
            fButton_close.Flashing = slider_pos == SLIDER_CLOSED;
            // Without a selected servo only the flashing buttons change.
            if (!trackbar_selected) return;
            timeBar1.Value = slider_pos == SLIDER_OPEN ? 0 : 100;
            SetColorEndPointBoxes(endpoint_servo_number);
        }

        private void fButton_open_Click(object sender, EventArgs e)
        {
            SelectServoEnd(SLIDER_OPEN);
        }

        private void fButton_close_Click(object sender, EventArgs e)
        {
            SelectServoEnd(SLIDER_CLOSED);
        }

        #endregion

        #region Steering, doors

        private void checkBoxSteering_CheckedChanged(object sender, EventArgs e)
        {
            // Both check box events share one path to the config and the send.
            checkBoxSteering_ValueChanged(sender, e);
        }

        /// <summary>A steering box changed: copy it into conf and send the steering settings.</summary>
        private void checkBoxSteering_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while events are off or during initialisation are not copied or sent.
            if (!allow_events || ui_init) return;
            UserInterfaceToConfig();
            // The flag is set first so UpdateSequenceSteeringSettings passes its own guard.
            SteeringSettingsHaveChanged = true;
            UpdateSequenceSteeringSettings();
        }

        private void CheckAll(params RALRIROCheckBox[] boxes)
        {
            foreach (RALRIROCheckBox cb in boxes)
                cb.Checked = true;
        }

        private void label147_Click(object sender, EventArgs e)
        {
            // Each of these label handlers sets Checked on one column of six boxes; boxes already
            // checked stay as they are.
            CheckAll(cbsr1a, cbsr2a, cbsr3a, cbsr4a, cbsr5a, cbsr6a);
        }

        private void label156_Click(object sender, EventArgs e)
        {
            CheckAll(cbsr1b, cbsr2b, cbsr3b, cbsr4b, cbsr5b, cbsr6b);
        }

        private void label159_Click(object sender, EventArgs e)
        {
            CheckAll(cbse1a, cbse2a, cbse3a, cbse4a, cbse5a, cbse6a);
        }

        private void label160_Click(object sender, EventArgs e)
        {
            CheckAll(cbse1b, cbse2b, cbse3b, cbse4b, cbse5b, cbse6b);
        }

        #endregion

        #region Window

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            PaintGearStatus(e, panel2text);
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {
            PaintGearStatus(e, panel6text);
        }

        /// <summary>The gear state on its colour; bold while the gear moves (gearbuttonflag 1).</summary>
        private void PaintGearStatus(PaintEventArgs e, string text)
        {
            // The brush is disposed right after filling the clip rectangle.
            using (SolidBrush b = new SolidBrush(gearbuttoncolor))
                e.Graphics.FillRectangle(b, e.ClipRectangle);
            // The text is drawn at 4,4 in black, with font2 when gearbuttonflag is 1 and font1
            // otherwise.
            e.Graphics.DrawString(text, gearbuttonflag == 1 ? font2 : font1, Brushes.Black, 4, 4);
        }

        private void Panel4_MouseClick(object sender, MouseEventArgs e)
        {
            // The three panels show cc_gear entries 0, 1 and 2.
            ShowGearLoad(0, strNG);
        }

        private void panel3_MouseClick(object sender, MouseEventArgs e)
        {
            ShowGearLoad(1, strMGL);
        }

        private void Panel5_MouseClick(object sender, MouseEventArgs e)
        {
            ShowGearLoad(2, strMGR);
        }

        /// <summary>The gear's load from the currents sampled during its last moves.</summary>
        private void ShowGearLoad(int gear, string name)
        {
            gear_current_info g = cc_gear[gear];
            double max_up = 0, max_down = 0;
            // Peaks start at 0, so a gear with no samples shows 0.00; only the first up_cnt
            // entries count, so avg_up {1.2, 3.4, 2.0} with up_cnt 2 gives 3.40.
            for (int i = 0; i < g.up_cnt; i++) max_up = Math.Max(max_up, g.avg_up[i]);
            for (int i = 0; i < g.down_cnt; i++) max_down = Math.Max(max_down, g.avg_down[i]);
            MessageBox.Show(name + "\n\rRetracting: " + g.up_cnt + " samples, peak " + max_up.ToString("0.00") + "A" +
                "\n\rExtending: " + g.down_cnt + " samples, peak " + max_down.ToString("0.00") + "A", "Gear Load", MessageBoxButtons.OK);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>Typing "debug" brings back the two debug tabs the constructor took off.</summary>
        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the last five lower-cased characters are kept, so typing "xdebug" leaves
            // "debug" and matches.
            keypresses = (keypresses + e.KeyChar).ToLower();
            if (keypresses.Length > 5) keypresses = keypresses.Substring(keypresses.Length - 5);
            // The Contains check stops the two pages from being added a second time.
            if (keypresses != "debug" || tabControl1.TabPages.Contains(debugpage)) return;
            tabControl1.TabPages.Add(debugpage);
            tabControl1.TabPages.Add(debugpage2);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>Offers to save a loaded config before the program closes.</summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a loaded config the form closes without asking.
            if (!bConfigHasBeenLoaded) return;
            DialogResult r = MessageBox.Show("Save your config before exiting?", "Exit", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Yes) saveConfigFileToolStripMenuItem_Click(sender, e);
            // Cancel keeps the form open; after Yes the save runs and the form still closes.
            e.Cancel = r == DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            setupOverviewToolStripMenuItem_Click(sender, e);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Shows the whole current config in the second property grid.
            propertyGrid2.SelectedObject = conf;
        }

        /// <summary>Loads a config that Get Files From Server fetched.</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!config_file_auto_load) return;
            // The flag is cleared before loading, so a tick that arrives while the load is still
            // running, for example behind a message box, does not start it again.
            config_file_auto_load = false;
            LoadConfigFileClickBody();
            // The fetched file name is reset once the load has returned.
            config_auto_load_file_name = null;
        }

        #endregion
    }
}
