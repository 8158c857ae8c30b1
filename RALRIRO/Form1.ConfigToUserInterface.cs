/*
 * Copies a loaded configuration into the form's controls and fills the gear-type drop-downs from
 * the .gxs files in GearConfigDirectory. It also keeps the status-strip text and the enabled state
 * of controls and menus in step, and uploads motor limits and per-gear servo and motor step
 * sequences to the USB device. ConfigToUserInterface runs with ui_init set, allow_events cleared
 * and downloads disabled, and restores all three only after the last control is written.
 * DownloadBodyServos is the upload path: it guards itself with busy_downloading, optionally sends
 * motor limits, rebuilds the time bar and device sequences gear by gear through Set_Seq_G1 and its
 * siblings, then aligns the device timer with the longest sequence. The conf object is shared: the
 * UI is filled from it, and sequence building writes computed start and end times back into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using HIDLibrary;


namespace RALRIRO
{
    public partial class Form1 : Form
    {
        #region Setup
        /// <summary>
        /// Writes every shown conf value into its control. Downloads stay disabled, and the two
        /// flags set below stay in that state, until every control holds its new value.
        /// </summary>
        private void ConfigToUserInterface()
        {

            // These flags stay in this state for the whole update and are flipped back only just
            // before EnableDownloads at the end.
            ui_init = true;
            allow_events = false;

            // Disable Downloads
            DisableDownloads();

            //////////
            // GENERAL
            //////////

            ///////////////
            // Timing Delay
            ///////////////

            nmGear1Delay.neValue = conf.motors.motors[0].MotorDelayStartUp;
            // motors[1] and motors[2] feed the gear 2 and gear 3 controls. The same index-to-gear
            // mapping (0, 1, 2 for gears 1, 2, 3) holds for every motors[] access in this file.
            nmGear2Delay.neValue = conf.motors.motors[1].MotorDelayStartUp;
            nmGear3Delay.neValue = conf.motors.motors[2].MotorDelayStartUp;

            // The start-down delays come from the same three motors, one per gear control, in the
            // same order.
            nmGear1DelayD.neValue = conf.motors.motors[0].MotorDelayStartDown;
            nmGear2DelayD.neValue = conf.motors.motors[1].MotorDelayStartDown;
            nmGear3DelayD.neValue = conf.motors.motors[2].MotorDelayStartDown;

            ///////////////
            // Servo Frames
            ///////////////
            ConfigToUserInterfaceServos(0);
            // The six calls cover servo indexes 0 through 5, one each, in ascending order.
            ConfigToUserInterfaceServos(1);
            ConfigToUserInterfaceServos(2);
            ConfigToUserInterfaceServos(3);
            ConfigToUserInterfaceServos(4);
            ConfigToUserInterfaceServos(5);

            /////////////////
            // Gear Door Type
            /////////////////

            //Gear UP
            if (conf.geardoorsettings.GearUpSettings.Type == ConfigDL5XX.geardoors.GEARDOOR_NO_ACTION) //Not Active
            {
                // With GEARDOOR_NO_ACTION only the radio pair is set. The twelve cbsr direction
                // boxes are not touched and keep whatever they showed before this call.
                rbNA1.Checked = true;
                rbCA1.Checked = false;
            }
            else //Cloud Active
            {
                rbNA1.Checked = false;
                rbCA1.Checked = true;
                // For each of the six door flags (gears 1 to 3, doors 1 and 2), true checks the
                // 'a' box and false checks the 'b' box, so exactly one box of each pair ends up
                // checked.
                if (conf.geardoorsettings.GearUpSettings.bG1D1) //CW
                {
                    cbsr1a.neChecked = true;
                    cbsr1b.neChecked = false;
                }
                else //CCW
                {
                    cbsr1a.neChecked = false;
                    cbsr1b.neChecked = true;
                }
                if (conf.geardoorsettings.GearUpSettings.bG1D2) //CW
                {
                    cbsr2a.neChecked = true;
                    cbsr2b.neChecked = false;
                }
                else //CCW
                {
                    cbsr2a.neChecked = false;
                    cbsr2b.neChecked = true;
                }
                if (conf.geardoorsettings.GearUpSettings.bG2D1) //CW
                {
                    cbsr3a.neChecked = true;
                    cbsr3b.neChecked = false;
                }
                else //CCW
                {
                    cbsr3a.neChecked = false;
                    cbsr3b.neChecked = true;
                }
                if (conf.geardoorsettings.GearUpSettings.bG2D2) //CW
                {
                    cbsr4a.neChecked = true;
                    cbsr4b.neChecked = false;
                }
                else //CCW
                {
                    cbsr4a.neChecked = false;
                    cbsr4b.neChecked = true;
                }
                if (conf.geardoorsettings.GearUpSettings.bG3D1) //CW
                {
                    cbsr5a.neChecked = true;
                    cbsr5b.neChecked = false;
                }
                else //CCW
                {
                    cbsr5a.neChecked = false;
                    cbsr5b.neChecked = true;
                }
                if (conf.geardoorsettings.GearUpSettings.bG3D2) //CW
                {
                    cbsr6a.neChecked = true;
                    cbsr6b.neChecked = false;
                }
                else //CCW
                {
                    cbsr6a.neChecked = false;
                    cbsr6b.neChecked = true;
                }
            }

            //Gear Down
            if (conf.geardoorsettings.GearDownSettings.Type == ConfigDL5XX.geardoors.GEARDOOR_NO_ACTION) //Not Active
            {
                // As with gear up, the no-action case sets only the radio pair and leaves the cbse
                // direction boxes as they were.
                rbNA2.Checked = true;
                rbCA2.Checked = false;
            }
            else //Cloud Active
            {
                rbNA2.Checked = false;
                rbCA2.Checked = true;
                // Same flag-to-box rule as gear up: true checks cbseNa and false checks cbseNb for
                // each of the six doors.
                if (conf.geardoorsettings.GearDownSettings.bG1D1) //CW
                {
                    cbse1a.neChecked = true;
                    cbse1b.neChecked = false;
                }
                else //CCW
                {
                    cbse1a.neChecked = false;
                    cbse1b.neChecked = true;
                }
                if (conf.geardoorsettings.GearDownSettings.bG1D2) //CW
                {
                    cbse2a.neChecked = true;
                    cbse2b.neChecked = false;
                }
                else //CCW
                {
                    cbse2a.neChecked = false;
                    cbse2b.neChecked = true;
                }
                if (conf.geardoorsettings.GearDownSettings.bG2D1) //CW
                {
                    cbse3a.neChecked = true;
                    cbse3b.neChecked = false;
                }
                else //CCW
                {
                    cbse3a.neChecked = false;
                    cbse3b.neChecked = true;
                }
                if (conf.geardoorsettings.GearDownSettings.bG2D2) //CW
                {
                    cbse4a.neChecked = true;
                    cbse4b.neChecked = false;
                }
                else //CCW
                {
                    cbse4a.neChecked = false;
                    cbse4b.neChecked = true;
                }
                if (conf.geardoorsettings.GearDownSettings.bG3D1) //CW
                {
                    cbse5a.neChecked = true;
                    cbse5b.neChecked = false;
                }
                else //CCW
                {
                    cbse5a.neChecked = false;
                    cbse5b.neChecked = true;
                }
                if (conf.geardoorsettings.GearDownSettings.bG3D2) //CW
                {
                    cbse6a.neChecked = true;
                    cbse6b.neChecked = false;
                }
                else //CCW
                {
                    cbse6a.neChecked = false;
                    cbse6b.neChecked = true;
                }
            }

            //-------------
            // Gear and Led

            if (conf.geardoorsettings.GearLink == 1) //On
            {
                // A GearLink of exactly 1 selects rbL2; 0 or any other value selects rbL1.
                rbL1.Checked = false;
                rbL2.Checked = true;
            }
            else //Off
            {
                rbL1.Checked = true;
                rbL2.Checked = false;
            }

            /////////////
            // Servo List
            /////////////
            if (conf.servos._frm12.Active)
            {
                // Clearing and then setting Checked forces a real change, so CheckedChanged is
                // raised even if the button was already checked. Frames whose Active is false
                // leave their button untouched, and if no frame is active, no button changes here.
                rbfr1.Checked = false;
                rbfr1.Checked = true;
            }
            if (conf.servos._frm15.Active)
            {
                rbfr2.Checked = false;
                rbfr2.Checked = true;
            }
            if (conf.servos._frm18.Active)
            {
                rbfr3.Checked = false;
                rbfr3.Checked = true;
            }
            if (conf.servos._frm21.Active)
            {
                rbfr4.Checked = false;
                rbfr4.Checked = true;
            }
            if (conf.servos._frm25.Active)
            {
                rbfr5.Checked = false;
                rbfr5.Checked = true;
            }
            if (conf.servos._frm35.Active)
            {
                rbfr6.Checked = false;
                rbfr6.Checked = true;
            }

            //////////
            // GENERAL
            //////////

            // *** NOSE GEAR ****

            // REVERSE

            if (conf.other.NoseGearServo.Reverse == 1)
            {
                // A Reverse of exactly 1 checks the box and any other value clears it. The rudder
                // block below follows the same rule.
                checkBoxNGRev.neChecked = true;
            }
            else
            {
                checkBoxNGRev.neChecked = false;
            }

            // RUDDER

            if (conf.other.RudderServo.Reverse == 1)
            {
                checkBoxRRev.neChecked = true;
            }
            else
            {
                checkBoxRRev.neChecked = false;
            }

            //------
            // TRAVEL
            //------

            //NOSE GEAR
            numericUpDownNGTPOS.neValue = conf.other.NoseGearServo.PositiveTravel;
            numericUpDownNGTNEG.neValue = conf.other.NoseGearServo.NegativeTravel;

            //Trim
            numericUpDownNGTrim.neValue = conf.other.NoseGearServo.Trim;
            // When TrimSign is 1 the stored magnitude is shown negated, e.g. Trim 12 with TrimSign
            // 1 ends as -12. This second write goes through Value rather than neValue and
            // overwrites the positive value written just above.
            if (conf.other.NoseGearServo.TrimSign == 1)
            {
                numericUpDownNGTrim.Value = conf.other.NoseGearServo.Trim * -1;
            }

            //RUDDER
            numericUpDownRUDTPOS.neValue = conf.other.RudderServo.PositiveTravel;
            numericUpDownRUDTNEG.neValue = conf.other.RudderServo.NegativeTravel;

            //Trim
            numericUpDownRTrim.neValue = conf.other.RudderServo.Trim;
            // Rudder trim follows the same sign rule as nose gear trim: a TrimSign of 1 turns a
            // stored 8 into -8.
            if (conf.other.RudderServo.TrimSign == 1)
            {
                numericUpDownRTrim.Value = conf.other.RudderServo.Trim * -1;
            }

            //-------
            // MODE
            //-------

            if (conf.other.RudderServo.Mode == 0)
            {
                // A Mode of 0 selects radioButton1 and 1 selects radioButton2. Any other value
                // leaves both buttons as they were.
                radioButton1.Checked = true;
            }
            if (conf.other.RudderServo.Mode == 1)
            {
                radioButton2.Checked = true;
            }

            // The flags are restored before EnableDownloads, so downloads are re-enabled only
            // after the UI is back in its normal event state.
            ui_init = false;
            allow_events = true;

            // Enable Downloads
            EnableDownloads();

        }

        /// <summary>
        /// Stores the text in device_insert_removed_text first, so the re-invoked call and SetTssl1
        /// both read the same field. Off the UI thread it re-enters itself through Invoke, which
        /// blocks until the UI thread has run it; on the UI thread it writes the label directly.
        /// </summary>
        private void TSSL1Changed(object sender, EventArgs e, string s)
        {
            device_insert_removed_text = s;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => TSSL1Changed(sender, e, device_insert_removed_text)));
            }
            else
            {
                SetTssl1();
            }
        }

        /// <summary>
        /// Reads the shared field rather than a parameter, so it shows whatever text was stored
        /// last. It touches tssl1 directly and must run on the UI thread.
        /// </summary>
        public void SetTssl1()
        {
            tssl1.Text = device_insert_removed_text;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Only records that a file should be auto-loaded and under which name; nothing in this
        /// handler opens or parses the file.
        /// </summary>
        private void Cf_ConfigFileLoadEvent(object sender, CFLoadEventArgs e)
        {
            config_file_auto_load = true;
            config_auto_load_file_name = e.filename;
        }

        /// <summary>
        /// Uses the parameterless overload, so cmbGearType's selection is taken from gearfilename.
        /// </summary>
        private void Cf_UpdateGearDropDownEvent(object sender, EventArgs e)
        {
            //Populates the Gear Type Drop Down
            PopulateGearTypeDropDowns();
        }

        /// <summary>
        /// Turns the four file menu items on or off together; no other state is consulted.
        /// </summary>
        private void FileMenusActivate(bool action)
        {
            miLoadConfigFile.Enabled = action;
            miLoadControllerConfig.Enabled = action;
            miSaveConfigFile.Enabled = action;
            miSaveConfigFileAs.Enabled = action;
        }


        /// <summary>
        /// Enables or disables the gear controls as one group and records the applied state in
        /// bInterfaceActive.
        /// </summary>
        private void UIActivate(bool action)
        {
            // This comparison uses the requested value, before the all_blocked override below. A
            // call asking for the state already recorded therefore returns at once, even while
            // all_blocked is true.
            if (bInterfaceActive == action)
            {
                return;
            }

            // all_blocked turns any enable request into a disable. For example, UIActivate(true)
            // with all_blocked set and the interface inactive ends with every listed control
            // disabled and bInterfaceActive false.
            if (all_blocked == true)
            {
                action = false;
            }

            // bInterfaceActive records the state actually applied, which can differ from the one
            // requested.
            bInterfaceActive = action;

            advancedOptionsToolStripMenuItem.Enabled = action;
            cb_Gear1_Active.Enabled = action;
            btnGearActive.Enabled = action;
            btnGearActive2.Enabled = action;
            comboBox1.Enabled = action;
            comboBox2.Enabled = action;
            comboBox3.Enabled = action;
            slG1D1.Enabled = action;
            slG1D2.Enabled = action;
            slG2D1.Enabled = action;
            slG2D2.Enabled = action;
            slG3D1.Enabled = action;
            slG3D2.Enabled = action;
            fbtn_G1D1_Move.Enabled = action;
            fbtn_G1D2_Move.Enabled = action;
            fbtn_G2D1_Move.Enabled = action;
            fbtn_G2D2_Move.Enabled = action;
            fbtn_G3D1_Move.Enabled = action;
            fbtn_G3D2_Move.Enabled = action;
            cb_G1D1_Reverse.Enabled = action;
            cb_G1D2_Reverse.Enabled = action;
            cb_G2D1_Reverse.Enabled = action;
            cb_G2D2_Reverse.Enabled = action;
            cb_G3D1_Reverse.Enabled = action;
            cb_G3D2_Reverse.Enabled = action;
            lbl_AllCycleTime.Enabled = action;
            lbl_AllServoOpen.Enabled = action;
            lbl_AllServoClosed.Enabled = action;
            btn_open.Enabled = action;
            btn_close.Enabled = action;
            pClearNose.Enabled = action;
            pClearLeft.Enabled = action;
            pClearRight.Enabled = action;
        }


        /// <summary>
        /// Toggles the twelve servo text boxes. Unlike UIActivate, it has no unchanged-state check
        /// and does not consult all_blocked.
        /// </summary>
        public void UIActiveServoBoxes(bool action)
        {
            tb12.Enabled = action;
            tb13.Enabled = action;
            tb22.Enabled = action;
            tb23.Enabled = action;
            tb32.Enabled = action;
            tb33.Enabled = action;
            tb42.Enabled = action;
            tb43.Enabled = action;
            tb52.Enabled = action;
            tb53.Enabled = action;
            tb62.Enabled = action;
            tb63.Enabled = action;

        }

        #endregion

        #region Actions

        /// <summary>
        /// Because of this cast, this handler and its MouseLeave partner only work when wired to
        /// Button controls; any other sender throws InvalidCastException.
        /// </summary>
        private void MoveLabel_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Hand;
        }

        private void MoveLabel_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Default;
        }


        /// <summary>
        /// Shows the loaded config file name in the status strip, or a placeholder when
        /// bConfigHasBeenLoaded is false. Any exception while building or setting the text is
        /// discarded, and the label keeps its previous text.
        /// </summary>
        private void ThreadProcSafe()
        {
            try
            {
                if (bConfigHasBeenLoaded == false)
                {
                    tsslConfigFile.Text = "Config File : No File Loaded";
                }
                else
                {
                    tsslConfigFile.Text = "Config File : " + conf.config_file_name;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Refills comboBox1 to comboBox3 and cmbGearType from the .gxs files in
        /// GearConfigDirectory. The three gear boxes start with two fixed entries, 'Pre-Loaded' at
        /// index 0 and 'Not Selected' at index 1, so file names begin at index 2. cmbGearType holds
        /// only file names.
        /// </summary>
        private void PopulateGearTypeDropDowns()
        {
            // Items.Clear also drops each box's selection, so a gear whose motor FileName matches
            // no file ends with nothing selected.
            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            comboBox3.Items.Clear();

            comboBox1.Items.Add("Pre-Loaded");
            comboBox2.Items.Add("Pre-Loaded");
            comboBox3.Items.Add("Pre-Loaded");

            comboBox1.Items.Add("Not Selected");
            comboBox2.Items.Add("Not Selected");
            comboBox3.Items.Add("Not Selected");

            string fileName;
            byte index = 1;

            cmbGearType.Items.Clear();

            // If the directory is missing, the three gear boxes keep only the two fixed entries
            // and cmbGearType stays empty.
            if (Directory.Exists(GearConfigDirectory))
            {
                // The files are added in the order GetFiles returns them, which sets the item
                // order that FindString searches below.
                FileInfo[] files = new DirectoryInfo(GearConfigDirectory).GetFiles("*.gxs");
                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        //Strip down the name
                        fileName = file.Name.Split('.')[0];
                        // The name is cut at its first dot, so 'left.v2.gxs' becomes 'left'. Two
                        // files sharing that stem both appear, as identical items.
                        comboBox1.Items.Add(fileName);
                        comboBox2.Items.Add(fileName);
                        comboBox3.Items.Add(fileName);

                        // FileName is compared with the stem exactly and case-sensitively. The
                        // selection then uses FindString, which picks the first item whose text
                        // starts with the stem, ignoring case. A stem that is a prefix of an
                        // earlier item, such as 'main' listed after 'mainB', therefore selects
                        // that earlier item.
                        if (conf.motors.motors[0].FileName == fileName)
                        {
                            comboBox1.SelectedIndex = comboBox1.FindString(fileName);
                        }
                        if (conf.motors.motors[1].FileName == fileName)
                        {
                            comboBox2.SelectedIndex = comboBox2.FindString(fileName);
                        }
                        if (conf.motors.motors[2].FileName == fileName)
                        {
                            comboBox3.SelectedIndex = comboBox3.FindString(fileName);
                        }


                        cmbGearType.Items.Add(fileName);
                        // The selection is reapplied on every pass, and the last pass searches the
                        // full list. If gearfilename starts no item, FindString returns -1, and
                        // setting SelectedIndex to -1 leaves cmbGearType with nothing selected.
                        if (gearfilename != null)
                        {
                            cmbGearType.SelectedIndex = cmbGearType.FindString(gearfilename);
                        }
                        index++;
                    }
                }
            }
            // flag1 is set whether or not the directory existed or any file was found.
            flag1 = true;
        }

        /// <summary>
        /// Same as the parameterless overload, except that cmbGearType is selected by s instead of
        /// gearfilename. A null s means this method makes no cmbGearType selection after the Clear.
        /// </summary>
        private void PopulateGearTypeDropDowns(string s)
        {
            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            comboBox3.Items.Clear();

            comboBox1.Items.Add("Pre-Loaded");
            comboBox2.Items.Add("Pre-Loaded");
            comboBox3.Items.Add("Pre-Loaded");

            comboBox1.Items.Add("Not Selected");
            comboBox2.Items.Add("Not Selected");
            comboBox3.Items.Add("Not Selected");

            string fileName;
            byte index = 1;

            cmbGearType.Items.Clear();

            if (Directory.Exists(GearConfigDirectory))
            {
                FileInfo[] files = new DirectoryInfo(GearConfigDirectory).GetFiles("*.gxs");
                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        //Strip down the name
                        fileName = file.Name.Split('.')[0];
                        comboBox1.Items.Add(fileName);
                        comboBox2.Items.Add(fileName);
                        comboBox3.Items.Add(fileName);

                        if (conf.motors.motors[0].FileName == fileName)
                        {
                            comboBox1.SelectedIndex = comboBox1.FindString(fileName);
                        }
                        if (conf.motors.motors[1].FileName == fileName)
                        {
                            comboBox2.SelectedIndex = comboBox2.FindString(fileName);
                        }
                        if (conf.motors.motors[2].FileName == fileName)
                        {
                            comboBox3.SelectedIndex = comboBox3.FindString(fileName);
                        }

                        cmbGearType.Items.Add(fileName);
                        if (s != null)
                        {
                            cmbGearType.SelectedIndex = cmbGearType.FindString(s);
                        }
                        index++;
                    }
                }
            }
            flag1 = true;
        }

        /// <summary>
        /// Sends two timer commands to the device, each after Sleep(5). The first is the timer
        /// mode: 1 when conf.controller.SeqPos is 3 and 0 for any other position. The second is
        /// max_time, which DownloadBodyServos passes as the longest of the three gear sequences.
        /// </summary>
        public void AlignSequenceTimerWithSequence(int max_time)
        {
            Sleep(5);
            if (conf.controller.SeqPos == 3)
            {
                usb.Timer_Set(1);
            }
            else
            {
                usb.Timer_Set(0);
            }

            Sleep(5);
            usb.Timer_Set_MaxTime(max_time);
        }

        /// <summary>
        /// Shows max_time divided by 1000 with two decimals and a literal 's', e.g. 2500 gives
        /// '2.50s'. When timeBar2 exists, its Max is set to the same undivided value.
        /// </summary>
        public void LabelSetMaxSeqTime(int max_time)
        {
            lblSeqMaxTime.Text = (max_time / 1000.0).ToString("0.00s");
            if (timeBar2 != null)
            {
                timeBar2.Max = max_time;
            }
        }

        /// <summary>
        /// Returns the largest argument, e.g. (3395, 3925, 0) gives 3925. LINQ Max throws
        /// InvalidOperationException when called with no arguments; DownloadBodyServos always
        /// passes three.
        /// </summary>
        public int SetupSequenceMaxTime(params int[] numbers)
        {
            return numbers.Max();
        }

        /// <summary>
        /// Uploads the whole configuration to the device and returns 0 on every path. UpdateMotors
        /// chooses whether motor limits are sent before the sequences are rebuilt.
        /// </summary>
        public int DownloadBodyServos(bool UpdateMotors)
        {
            int MaxTime = 0;
            int MaxTimeG1 = 0;
            int MaxTimeG2 = 0;
            int MaxTimeG3 = 0;
            // dm is the field offset, used here as the pause between device commands. Inside
            // Set_Seq_G1 it arrives as the sleep parameter, while GearSleep (30) arrives as the
            // parameter named offset, which hides the field there.
            int dm = offset;
            int g1, g2, g3, D1, D2, D3;
            int GearSleep = 30;
            // seq_timebar_ready is set true before the busy check, so even a call rejected below
            // leaves it true.
            seq_timebar_ready = true;

            // busy_downloading makes the method non-reentrant. A second call made while an upload
            // runs, for example one triggered from the Application.DoEvents below, returns 0 at
            // once and leaves the flag as it is.
            if (busy_downloading == true)
            {
                return 0;
            }
            busy_downloading = true;
            // download_body_count counts every call that got past the busy check, including those
            // then refused because allow_downloads is false.
            download_body_count++;

            //Not allowed to download
            if (allow_downloads == false)
            {
                // busy_downloading must be cleared on this early exit; otherwise every later call
                // would be refused by the busy check.
                busy_downloading = false;
                return 0;
            }

            // With allow_overwrite_config false, motor limits are never sent, whatever the caller
            // asked for.
            if (allow_overwrite_config == false)
            {
                UpdateMotors = false;
            }

            // These three updates run on every permitted upload, before the motor limits and
            // before the sequences are rebuilt.
            UpdateSequenceSteeringSettings();
            UpdateSequenceFrameRateSettings();
            UpdateSequenceCustomSettings();

            // Send motor delay 
            if (UpdateMotors == true)
            {

                // Each gear's Up and Down limit commands both carry its start-up and start-down
                // delays. Only the current limit, reverse pulses and the three reverse timers
                // differ between them, taken from ExtendedSettingsUp or ExtendedSettingsDown.
                g1 = conf.motors.motors[0].MotorDelayStartUp;
                g2 = conf.motors.motors[1].MotorDelayStartUp;
                g3 = conf.motors.motors[2].MotorDelayStartUp;
                D1 = conf.motors.motors[0].MotorDelayStartDown;
                D2 = conf.motors.motors[1].MotorDelayStartDown;
                D3 = conf.motors.motors[2].MotorDelayStartDown;

                // Add Trigger Points
                timeBar2.TriggerPoint(0, conf.motors.motors[0].GearSettings.RunTimeTriggerPoint);
                // Trigger points are registered on timeBar2 under indexes 0, 1 and 2, one per
                // motor, before any limits go to the device.
                timeBar2.TriggerPoint(1, conf.motors.motors[1].GearSettings.RunTimeTriggerPoint);
                timeBar2.TriggerPoint(2, conf.motors.motors[2].GearSettings.RunTimeTriggerPoint);

                // Send Gear UP
                usb.Motor_Set_Limits(0,
                                     conf.motors.motors[0].GearSettings.ExtendedSettingsUp.CurrentLimit,
                                     g1,
                                     D1,
                                     conf.motors.motors[0].GearSettings.ExtendedSettingsUp.ReverseRunPulses,
                                     conf.motors.motors[0].GearSettings.Runtime,
                                     conf.motors.motors[0].GearSettings.RunTimeTriggerPoint,
                                     conf.motors.motors[0].GearSettings.ExtendedSettingsUp.StopBeforeReverseTimer,
                                     conf.motors.motors[0].GearSettings.ExtendedSettingsUp.UntentionReverseOffTime,
                                     conf.motors.motors[0].GearSettings.ExtendedSettingsUp.UntentionReverseOnTime,
                                     conf.motors.motors[0].GearSettings.WaitForMotorToStart);

                // Send Gear Down
                usb.Motor_Set_Limits2(0,
                                      conf.motors.motors[0].GearSettings.ExtendedSettingsDown.CurrentLimit,
                                      g1,
                                      D1,
                                      conf.motors.motors[0].GearSettings.ExtendedSettingsDown.ReverseRunPulses,
                                      conf.motors.motors[0].GearSettings.Runtime,
                                      conf.motors.motors[0].GearSettings.RunTimeTriggerPoint,
                                      conf.motors.motors[0].GearSettings.ExtendedSettingsDown.StopBeforeReverseTimer,
                                      conf.motors.motors[0].GearSettings.ExtendedSettingsDown.UntentionReverseOffTime,
                                      conf.motors.motors[0].GearSettings.ExtendedSettingsDown.UntentionReverseOnTime,
                                      conf.motors.motors[0].GearSettings.WaitForMotorToStart,
                                      0, 0);

                // Sleep(dm) separates one gear's pair of limit commands from the next gear's pair;
                // the Up and Down commands of a single gear are sent back to back.
                Sleep(dm);

                // Send Gear Up
                usb.Motor_Set_Limits(1,
                                     conf.motors.motors[1].GearSettings.ExtendedSettingsUp.CurrentLimit,
                                     g2,
                                     D2,
                                     conf.motors.motors[1].GearSettings.ExtendedSettingsUp.ReverseRunPulses,
                                     conf.motors.motors[1].GearSettings.Runtime,
                                     conf.motors.motors[1].GearSettings.RunTimeTriggerPoint,
                                     conf.motors.motors[1].GearSettings.ExtendedSettingsUp.StopBeforeReverseTimer,
                                     conf.motors.motors[1].GearSettings.ExtendedSettingsUp.UntentionReverseOffTime,
                                     conf.motors.motors[1].GearSettings.ExtendedSettingsUp.UntentionReverseOnTime,
                                     conf.motors.motors[1].GearSettings.WaitForMotorToStart);

                // Send Gear Down
                usb.Motor_Set_Limits2(1,
                                      conf.motors.motors[1].GearSettings.ExtendedSettingsDown.CurrentLimit,
                                      g2,
                                      D2,
                                      conf.motors.motors[1].GearSettings.ExtendedSettingsDown.ReverseRunPulses,
                                      conf.motors.motors[1].GearSettings.Runtime,
                                      conf.motors.motors[1].GearSettings.RunTimeTriggerPoint,
                                      conf.motors.motors[1].GearSettings.ExtendedSettingsDown.StopBeforeReverseTimer,
                                      conf.motors.motors[1].GearSettings.ExtendedSettingsDown.UntentionReverseOffTime,
                                      conf.motors.motors[1].GearSettings.ExtendedSettingsDown.UntentionReverseOnTime,
                                      conf.motors.motors[1].GearSettings.WaitForMotorToStart,
                                      0, 0);

                Sleep(dm);

                // Send Gear UP
                usb.Motor_Set_Limits(2,
                                     conf.motors.motors[2].GearSettings.ExtendedSettingsUp.CurrentLimit,
                                     g3,
                                     D3,
                                     conf.motors.motors[2].GearSettings.ExtendedSettingsUp.ReverseRunPulses,
                                     conf.motors.motors[2].GearSettings.Runtime,
                                     conf.motors.motors[2].GearSettings.RunTimeTriggerPoint,
                                     conf.motors.motors[2].GearSettings.ExtendedSettingsUp.StopBeforeReverseTimer,
                                     conf.motors.motors[2].GearSettings.ExtendedSettingsUp.UntentionReverseOffTime,
                                     conf.motors.motors[2].GearSettings.ExtendedSettingsUp.UntentionReverseOnTime,
                                     conf.motors.motors[2].GearSettings.WaitForMotorToStart);

                // Send Gear Down
                usb.Motor_Set_Limits2(2,
                                      conf.motors.motors[2].GearSettings.ExtendedSettingsDown.CurrentLimit,
                                      g3,
                                      D3,
                                      conf.motors.motors[2].GearSettings.ExtendedSettingsDown.ReverseRunPulses,
                                      conf.motors.motors[2].GearSettings.Runtime,
                                      conf.motors.motors[2].GearSettings.RunTimeTriggerPoint,
                                      conf.motors.motors[2].GearSettings.ExtendedSettingsDown.StopBeforeReverseTimer,
                                      conf.motors.motors[2].GearSettings.ExtendedSettingsDown.UntentionReverseOffTime,
                                      conf.motors.motors[2].GearSettings.ExtendedSettingsDown.UntentionReverseOnTime,
                                      conf.motors.motors[2].GearSettings.WaitForMotorToStart,
                                      0, 0);

            }

            // Servo and motor settings are cleared after the limits are sent and before any
            // sequence is rebuilt. seq_timebar_ready stays false until the rebuild, timer
            // alignment and save are all done.
            ClearServoSettings();
            ClearMotorSettings();
            seq_timebar_ready = false;

            // Old switch points are removed, so the time bar shows only the segments that the
            // three Set_Seq calls add now.
            timeBar2.ClearSwitchPoints();

            SetServoOpenAndClosedPositions(dm);

            // Each gear starts at time 5 (tstart and tend both 5), is paced by dm and leaves a gap
            // of 30 between steps. The sequence type comes from that gear's two sliders through
            // GetSequenceType. Each call returns its last end time, or 0 for an unrecognised type.
            MaxTimeG1 = Set_Seq_G1(5, 5, dm, GetSequenceType(slG1D1, slG1D2), GearSleep);
            MaxTimeG2 = Set_Seq_G2(5, 5, dm, GetSequenceType(slG2D1, slG2D2), GearSleep);
            MaxTimeG3 = Set_Seq_G3(5, 5, dm, GetSequenceType(slG3D1, slG3D2), GearSleep);

            // The longest of the three gear sequences sets both the displayed maximum and the
            // device's maximum timer value.
            MaxTime = SetupSequenceMaxTime(MaxTimeG1, MaxTimeG2, MaxTimeG3);
            LabelSetMaxSeqTime(MaxTime);

            // Align Timer with sequence
            AlignSequenceTimerWithSequence(MaxTime);

            // action_text is emptied before the update event is raised with a null argument.
            action_text = "";
            RaiseForm1UpdateEvent(null);

            // DoEvents lets queued UI messages run while busy_downloading is still true, so any
            // call to this method made from those messages returns early.
            Application.DoEvents();

            Sleep(offset);

            // The config is saved only when ConfigHasBeenSaved is false; config_downloaded is set
            // in either case.
            if (ConfigHasBeenSaved == false)
            {
                SaveConfig();
            }
            config_downloaded = true;

            // busy_downloading is cleared only after the save, so the next call cannot start while
            // the save is running.
            busy_downloading = false;

            seq_timebar_ready = true;

            return 0;
        }

        /// <summary>
        /// Builds gear 1's four servo steps and, when its motor is active, one motor step between
        /// them. Each step's start and end are written into conf.servos and sent to the device,
        /// with Sleep(sleep) before each command. Steps chain: a step usually starts at the
        /// previous end plus offset and lasts S0T() or S1T() for the servos, or Runtime for the
        /// motor. The type (1 to 4) decides which of the two opening servo steps are instantaneous;
        /// any other type sends nothing and returns 0.
        /// </summary>
        private int Set_Seq_G1(int tstart, int tend, int sleep, int type, int offset)
        {
            ///////////////////////////////
            // SET STEP SEQUENCE FOR GEAR 1
            //
            // Gear1 Servo0, Sol1
            // Gear1 Servo1, Sol1
            // Gear1 Motor

            // Gear1 Servo0, Sol2
            // Gear1 Servo1, Sol1

            // Gear1 Servo1, Sol1
            // Gear1 Motor

            // Gear1 Servo0, Sol2
            // Gear1 Servo1, Sol2


            int Tend = tend;
            // In every case Tstart is first reassigned from Tend, so the starting time comes from
            // the tend argument.
            int Tstart = tstart;
            // Only an Active value of exactly 1 adds the motor step, and that value is also passed
            // on to Motor_Set_Sequence.
            byte GearG1Motor = conf.motors.motors[0].Active;
            switch (type)
            {
                //G1 Sol1, Sol1
                case 1:
                    // Type 1 makes servo 0's opening step instantaneous at time 5, and servo 1's
                    // opening step starts at that same time with no offset. With tend 5, offset
                    // 30, S0T() 500, S1T() 400 and Runtime 2000, the steps run: servo 1 from 5 to
                    // 405, motor from 435 to 2435, servo 0 from 2465 to 2965 and servo 1 from 2995
                    // to 3395, so 3395 is returned.
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart;
                    //Servo
                    conf.servos.servos[0].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[0].TimerEndOfSequence = Tend;
                    // Instantaneous steps are stored and sent but not drawn on timeBar2. They are
                    // sent with first argument 0 and last argument 1, while timed steps use 1 and
                    // 0.
                    usb.Servo_Set_Sequence(0, conf.S0Idx, 0, conf.S0D, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 1);
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart + conf.S1T();
                    // Only timed steps are added to timeBar2, all under index 0. GD2Color marks
                    // servo 1 steps, GD1Color marks servo 0 steps and GearColor marks the motor,
                    // which alone carries the strNG label.
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    //Servo
                    conf.servos.servos[1].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S1Idx, 0, conf.S1D, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    // With the motor inactive, the motor step is skipped, and the next servo step
                    // starts at the previous servo end plus offset, e.g. 405 + 30 = 435 in the
                    // type 1 example.
                    if (GearG1Motor == 1)
                    {
                        //Motor
                        Sleep(sleep);
                        Tstart = Tend + offset;
                        Tend = Tstart + conf.motors.motors[0].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(0, Tstart, Tend, GearColor, true, strNG);
                        usb.Motor_Set_Sequence(0, GearG1Motor, 1, Tstart, Tend, conf.motors.motors[0].GearSettings.Runtime);
                    }
                    // In every type, the second half runs servo 0 and then servo 1 in sequence
                    // slot 1 with the S0RD and S1RD values. The opening steps use slot 0 with S0D
                    // and S1D.
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 1, conf.S0RD, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S1T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    conf.servos.servos[1].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[1].TimerEndOfSequence = Tend;

                    usb.Servo_Set_Sequence(1, conf.S1Idx, 1, conf.S1RD, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    //End
                    return Tend;
                //G1 Sol2, Sol1
                case 2:
                    // Type 2 makes both opening servo steps instantaneous at time 5, so an active
                    // motor starts at 5 + offset. With the numbers above, the motor runs from 35
                    // to 2035, servo 0 from 2065 to 2565 and servo 1 from 2595 to 2995.
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart;
                    //Servo
                    conf.servos.servos[0].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(0, conf.S0Idx, 0, conf.S0D, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 1);
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart;
                    //Servo
                    conf.servos.servos[1].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(0, conf.S1Idx, 0, conf.S1D, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 1);
                    if (GearG1Motor == 1)
                    {
                        //Motor
                        Sleep(sleep);
                        Tstart = Tend + offset;
                        Tend = Tstart + conf.motors.motors[0].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(0, Tstart, Tend, GearColor, true, strNG);
                        usb.Motor_Set_Sequence(0, GearG1Motor, 1, Tstart, Tend, conf.motors.motors[0].GearSettings.Runtime);
                    }
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 1, conf.S0RD, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S1T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    conf.servos.servos[1].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[1].TimerEndOfSequence = Tend;

                    usb.Servo_Set_Sequence(1, conf.S1Idx, 1, conf.S1RD, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    //End
                    return Tend;
                //G1 Sol1, Sol2
                case 3:
                    // Type 3 times and draws both opening steps, and unlike type 1 the second one
                    // waits offset after the first. With the numbers above: 5 to 505, 535 to 935,
                    // motor from 965 to 2965, then 2995 to 3495 and 3525 to 3925, returning 3925.
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 0, conf.S0D, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S1T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    conf.servos.servos[1].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S1Idx, 0, conf.S1D, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    if (GearG1Motor == 1)
                    {
                        //Motor
                        Sleep(sleep);
                        Tstart = Tend + offset;
                        Tend = Tstart + conf.motors.motors[0].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(0, Tstart, Tend, GearColor, true, strNG);
                        usb.Motor_Set_Sequence(0, GearG1Motor, 1, Tstart, Tend, conf.motors.motors[0].GearSettings.Runtime);
                    }
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 1, conf.S0RD, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S1T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    conf.servos.servos[1].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S1Idx, 1, conf.S1RD, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    //End
                    return Tend;
                //G1 Sol2, Sol2
                case 4:
                    // Type 4 times servo 0's opening step (5 to 505 with the numbers above) and
                    // makes servo 1's instantaneous at its end. The motor then runs from 535 to
                    // 2535, and the closing steps from 2565 to 3065 and from 3095 to 3495.
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 0, conf.S0D, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend;
                    Tend = Tstart;
                    //Servo
                    conf.servos.servos[1].sequence[0].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[0].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(0, conf.S1Idx, 0, conf.S1D, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 1);
                    if (GearG1Motor == 1)
                    {
                        //Motor
                        Sleep(sleep);
                        Tstart = Tend + offset;
                        Tend = Tstart + conf.motors.motors[0].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(0, Tstart, Tend, GearColor, true, strNG);
                        usb.Motor_Set_Sequence(0, GearG1Motor, 1, Tstart, Tend, conf.motors.motors[0].GearSettings.Runtime);
                    }
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S0T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD1Color, true, "");
                    conf.servos.servos[0].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[0].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S0Idx, 1, conf.S0RD, conf.S0O, conf.S0C, Tstart, Tend, conf.S0N(), 0);
                    Sleep(sleep);
                    Tstart = Tend + offset;
                    Tend = Tstart + conf.S1T();
                    //Servo
                    timeBar2.AddSwitchPoint(0, Tstart, Tend, GD2Color, true, "");
                    conf.servos.servos[1].sequence[1].TimerStartOfSequence = Tstart;
                    conf.servos.servos[1].sequence[1].TimerEndOfSequence = Tend;
                    usb.Servo_Set_Sequence(1, conf.S1Idx, 1, conf.S1RD, conf.S1O, conf.S1C, Tstart, Tend, conf.S1N(), 0);
                    //End
                    return Tend;
                // An unrecognised type records and sends nothing. Its 0 drops out of the Max taken
                // by DownloadBodyServos unless all three gears return 0.
                default:
                    return 0;
            }
        }
        #endregion
    }
}
