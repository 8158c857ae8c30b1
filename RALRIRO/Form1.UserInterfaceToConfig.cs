/*
 * Moves settings between the form's controls, the in-memory config conf and the USB controller.
 * Choosing a profile in one of the three gear combo boxes loads the matching .gxs XML file into
 * the motor picked by that box's Tag, then sends it to the controller. LoadDefaultGearProfiles
 * does the same for all three motors, but mutes those handlers through bAllowComboBoxChanges while
 * it sets the boxes. UserInterfaceToConfig copies every setting control into conf, and
 * downloadConfigToControlUnit_Body calls it before DownloadBodyServos. The device insert and
 * remove handlers reset the connection flags, decide from the controller's config whether the UI
 * is unlocked, and start or stop the monitor timer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace RALRIRO {
    partial class Form1 {
        /// <summary>
        /// Shared by the three profile combo boxes. It returns early while the UI is initialising
        /// or while bAllowComboBoxChanges is false, so setting SelectedIndex from code does not
        /// reload files. The entries Pre-Loaded and Not Selected load nothing.
        /// </summary>
        void comboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if(ui_init) return;
            try{
                if(!bAllowComboBoxChanges) {
                    return;
                }

                ComboBox cb= (sender as ComboBox);
                if(sender == null) {
                    return;
                }

                string filename = "";

                // A SelectedIndex of -1 throws here, and the catch turns that into the error
                // message box.
                filename = cb.Items[cb.SelectedIndex].ToString();

                if (filename== "Pre-Loaded" || filename=="Not Selected") { return; }

                string fn = cb.Items[cb.SelectedIndex].ToString();

                XmlSerializer serializer1 = new XmlSerializer(typeof(ConfigDL5XX.gearsettings));
                FileStream fs = null;
                    // The file name is GearConfigDirectory plus the item text plus ".gxs". A
                    // missing or unreadable file throws and ends in the same error message.
                    fs = System.IO.File.Open(GearConfigDirectory + fn + ".gxs",System.IO.FileMode.Open,System.IO.FileAccess.Read);
                ConfigDL5XX.gearsettings gs1;
                // The using block closes the stream once deserialization finishes, including when
                // it throws.
                using (fs) gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);


                // The box's Tag, "1" to "3", selects motors[0] to motors[2], and each motor keeps
                // both the settings and the profile name.
                if(cb.Tag.ToString() == "1") {
                    conf.motors.motors[0].GearSettings = gs1;
                    conf.motors.motors[0].FileName = fn;
                }
                if(cb.Tag.ToString() == "2") {

                    conf.motors.motors[1].GearSettings = gs1;
                    conf.motors.motors[1].FileName = fn;
                }
                if(cb.Tag.ToString() == "3") {

                    conf.motors.motors[2].GearSettings = gs1;
                    conf.motors.motors[2].FileName = fn;
                }

                // Pumps the message loop until busy_downloading clears, so this download starts
                // only after the one in progress ends.
                while(busy_downloading) {
                    Application.DoEvents();
                }

                // Passes true, where the menu download in the Controls Actions passes false.
                DownloadBodyServos(true);


            } catch(Exception EX) {
                MessageBox.Show("There was an error loading the gear profile config file", "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Turns the Send Files menu item on or off as a unit.
        /// </summary>
        public void UI_FTP_MenuItems(bool b) {

            sendFilesToolStripMenuItem .Enabled = b;
        }
        /// <summary>
        /// Only fills conf and never talks to the controller, so a caller must send or save conf
        /// afterwards for changes to reach the unit.
        /// </summary>
        public void UserInterfaceToConfig() {

            #region Delays

            conf.motors.motors[0].MotorDelayStartUp = (int)nmGear1Delay.Value;
            conf.motors.motors[1].MotorDelayStartUp = (int)nmGear2Delay.Value;
            conf.motors.motors[2].MotorDelayStartUp = (int)nmGear3Delay.Value;
            conf.motors.motors[0].MotorDelayStartDown  = (int)nmGear1DelayD.Value;
            conf.motors.motors[1].MotorDelayStartDown  = (int)nmGear2DelayD.Value;
            conf.motors.motors[2].MotorDelayStartDown  = (int)nmGear3DelayD.Value;
            
            conf.motors.motors[0].bActive = cb_Gear1_Active.Checked;
            conf.motors.motors[1].bActive = cb_Gear1_Active.Checked;
            conf.motors.motors[2].bActive = cb_Gear1_Active.Checked;

            #endregion
            #region Open/Closed/Runtimes

            // Servo slots 0 to 5 match the tb rows 1 to 6: column 2 is Open, column 3 is Closed
            // and column 1 is Runtime, which is stored without a cast.
            conf.servos.servos[0].Open = (int)tb12.Value;
            conf.servos.servos[0].Closed = (int)tb13.Value;
            conf.servos.servos[0].Runtime = tb11.Value;

            conf.servos.servos[1].Open = (int)tb22.Value;
            conf.servos.servos[1].Closed = (int)tb23.Value;
            conf.servos.servos[1].Runtime = tb21.Value;

            conf.servos.servos[2].Open = (int)tb32.Value;
            conf.servos.servos[2].Closed = (int)tb33.Value;
            conf.servos.servos[2].Runtime = tb31.Value;

            conf.servos.servos[3].Open = (int)tb42.Value;
            conf.servos.servos[3].Closed = (int)tb43.Value;
            conf.servos.servos[3].Runtime = tb41.Value;

            conf.servos.servos[4].Open = (int)tb52.Value;
            conf.servos.servos[4].Closed = (int)tb53.Value;
            conf.servos.servos[4].Runtime = tb51.Value;

            conf.servos.servos[5].Open = (int)tb62.Value;
            conf.servos.servos[5].Closed = (int)tb63.Value;
            conf.servos.servos[5].Runtime = tb61.Value;





            #endregion
            #region Reverse Checks

            // Servo order pairs gear and door as G1D1, G1D2, G2D1, G2D2, G3D1 and G3D2, the same
            // order as the tb rows.
            conf.servos.servos[0].bDirection = cb_G1D1_Reverse.Checked;
            conf.servos.servos[1].bDirection = cb_G1D2_Reverse.Checked;
            conf.servos.servos[2].bDirection = cb_G2D1_Reverse.Checked;
            conf.servos.servos[3].bDirection = cb_G2D2_Reverse.Checked;
            conf.servos.servos[4].bDirection = cb_G3D1_Reverse.Checked;
            conf.servos.servos[5].bDirection = cb_G3D2_Reverse.Checked;

            #endregion
            #region Mid Point Sliders

            // The (byte) casts keep only the low 8 bits, so slider values must stay within 0 to
            // 255. A value of 300, for example, would be stored as 44.
            conf.servos.servos[0].NormalConfig = (byte)slG1D1.Value;
            conf.servos.servos[1].NormalConfig = (byte)slG1D2.Value;
            conf.servos.servos[2].NormalConfig = (byte)slG2D1.Value;
            conf.servos.servos[3].NormalConfig = (byte)slG2D2.Value;
            conf.servos.servos[4].NormalConfig = (byte)slG3D1.Value;
            conf.servos.servos[5].NormalConfig = (byte)slG3D2.Value;


            #endregion


            // Called before the radio button checks, after which each checked button sets its own
            // frame rate's Active flag.
            conf.servos.DisableAllFramRates();
            if (rbfr1.Checked) {
                conf.servos._frm12.Active = true;
            }
            if (rbfr2.Checked) {
                conf.servos._frm15.Active = true;
            }
            if (rbfr3.Checked) {
                conf.servos._frm18.Active = true;
            }
            if (rbfr4.Checked) {
                conf.servos._frm21.Active = true;
            }
            if (rbfr5.Checked) {
                conf.servos._frm25.Active = true;
            }
            if (rbfr6.Checked) {
                conf.servos._frm35.Active = true;
            }

            conf.other.NoseGearServo.bReverse = checkBoxNGRev.Checked;
            conf.other.RudderServo.bReverse =checkBoxRRev.Checked;

            conf.other.NoseGearServo.PositiveTravel = (int)numericUpDownNGTPOS.Value;
            conf.other.NoseGearServo.NegativeTravel = (int)numericUpDownNGTNEG.Value;

            // Trim is split into a magnitude and a sign. For example, -5 stores Trim 5 with
            // TrimSign 1, while 0 and positive values store TrimSign 0.
            conf.other.NoseGearServo.Trim = (int)Math.Abs(numericUpDownNGTrim.Value);
            if (numericUpDownNGTrim.Value >= 0) { conf.other.NoseGearServo.TrimSign = 0; } else { conf.other.NoseGearServo.TrimSign = 1; }


            conf.other.RudderServo.PositiveTravel = (int)numericUpDownRUDTPOS.Value;
            conf.other.RudderServo.NegativeTravel = (int)numericUpDownRUDTNEG.Value;

            conf.other.RudderServo.Trim = (int)Math.Abs(numericUpDownRTrim.Value);
            if (numericUpDownRTrim.Value >= 0) { conf.other.RudderServo.TrimSign = 0; } else { conf.other.RudderServo.TrimSign = 1; }

            // If neither button is checked, Mode keeps its earlier value.
            if(radioButton1.Checked) { conf.other.RudderServo.Mode = 0; }
            if (radioButton2.Checked) { conf.other.RudderServo.Mode = 1; }


            // bActionType is true when the no-action button is checked, which is the case the
            // error dialogs describe as the doors continuing as per sequence.
            conf.geardoorsettings.GearUpSettings.bActionType = rbNA1.Checked;

            // Checkbox suffixes 1a to 6a follow servo order, from bG1D1 to bG3D2. The sr boxes
            // fill the gear up settings and the se boxes fill the gear down settings.
            conf.geardoorsettings.GearUpSettings.bG1D1 = cbsr1a.Checked;
            conf.geardoorsettings.GearUpSettings.bG1D2 = cbsr2a.Checked;
            conf.geardoorsettings.GearUpSettings.bG2D1 = cbsr3a.Checked;
            conf.geardoorsettings.GearUpSettings.bG2D2 = cbsr4a.Checked;
            conf.geardoorsettings.GearUpSettings.bG3D1 = cbsr5a.Checked;
            conf.geardoorsettings.GearUpSettings.bG3D2 = cbsr6a.Checked;

            conf.geardoorsettings.GearDownSettings.bActionType = rbNA2.Checked;

            conf.geardoorsettings.GearDownSettings.bG1D1 = cbse1a.Checked;
            conf.geardoorsettings.GearDownSettings.bG1D2 = cbse2a.Checked;
            conf.geardoorsettings.GearDownSettings.bG2D1 = cbse3a.Checked;
            conf.geardoorsettings.GearDownSettings.bG2D2 = cbse4a.Checked;
            conf.geardoorsettings.GearDownSettings.bG3D1 = cbse5a.Checked;
            conf.geardoorsettings.GearDownSettings.bG3D2 = cbse6a.Checked;
            // bGearLink is true exactly when rbL2 is checked.
            conf.geardoorsettings.bGearLink = rbL2.Checked;

        }
        /// <summary>
        /// For each motor, loads the file named by its FileName when that name is an exact item of
        /// its combo box, and default.gxs otherwise. The first failure skips the remaining loads
        /// and shows one message.
        /// </summary>
        void LoadDefaultGearProfiles() {
            try {
                int x1, x2, x3;

                XmlSerializer serializer1 = new XmlSerializer(typeof(ConfigDL5XX.gearsettings));
                FileStream fs = null;
                ConfigDL5XX.gearsettings gs1=new ConfigDL5XX.gearsettings();

                string fn = conf.motors.motors[0].FileName;
                // FindStringExact returns -1 for a name that is not listed, which selects
                // default.gxs.
                x1 = comboBox1.FindStringExact(fn);
                if(x1 == -1) {
                    fs = System.IO.File.Open(GearConfigDirectory + "default.gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[0].GearSettings = gs1;
                    fs.Close();
                } else {
                    fs = System.IO.File.Open(GearConfigDirectory + fn + ".gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[0].GearSettings = gs1;
                    fs.Close();
                }
                // gs1 is the same object now held by the motor, so this records the loaded Runtime
                // into that motor's RuntimeOld.
                gs1.RuntimeOld = gs1.Runtime;

                // Lets the form process pending messages between file loads.
                Application.DoEvents();
                fn = conf.motors.motors[1].FileName;
                x2 = comboBox2.FindStringExact(fn);
                if(x2 == -1) {
                    fs = System.IO.File.Open(GearConfigDirectory + "default.gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[1].GearSettings = gs1;
                    fs.Close();
                } else {
                    fs = System.IO.File.Open(GearConfigDirectory + fn + ".gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[1].GearSettings = gs1;
                    fs.Close();
                }
                gs1.RuntimeOld = gs1.Runtime;

                Application.DoEvents();
                fn = conf.motors.motors[2].FileName;
                x3 = comboBox3.FindStringExact(fn);
                if(x3 == -1) {
                    fs = System.IO.File.Open(GearConfigDirectory + "default.gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[2].GearSettings = gs1;
                    fs.Close();
                } else {
                    fs = System.IO.File.Open(GearConfigDirectory + fn + ".gxs", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    gs1 = (ConfigDL5XX.gearsettings)serializer1.Deserialize(fs);
                    conf.motors.motors[2].GearSettings = gs1;
                    fs.Close();
                }
                gs1.RuntimeOld = gs1.Runtime;
                
                Application.DoEvents();
                // The handlers are muted while the boxes are set, so these assignments do not
                // reload and download each profile again. An index of -1 from a default load
                // leaves that box with no selection.
                bAllowComboBoxChanges = false;
                comboBox1.SelectedIndex = x1;
                comboBox2.SelectedIndex = x2;
                comboBox3.SelectedIndex = x3;
                bAllowComboBoxChanges = true;
            }catch(Exception) {
                MessageBox.Show("There was a problem loading the default gear controller profile. Load a saved profile to continue", "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Runs when the controller is unplugged. It clears the connection and config-state flags,
        /// marks the steering, frame-rate and custom settings as changed, and stops the monitor
        /// timer so no polling runs without a device.
        /// </summary>
        void usb_DeviceRemoveEvent(object sender,USB.FindDeviceReturnEventArgs e) {
            usb.bDeviceIsConnected=false;
            usb.bDeviceIsSetup=false;
            UsbCommsAllowed=false;
            config_downloaded=false;
            ConfigHasBeenSaved=false;
            bConfigHasBeenLoaded=false;
            SteeringSettingsHaveChanged=true;
            FrameRatesHaveChanged=true;
            CustomSettingsHaveChanged=true;
            tmrMonitor.Enabled=false;
            usb.bDeviceIsSetup=false;

            hw_text="";
            sw_text="";
            sw_type_text="";

            // The status text and update event let listeners refresh their display for the
            // removal.
            TSSL1Changed(null,null,"Device Removed");
            RaiseForm1UpdateEvent(null);
        }
        /// <summary>
        /// Runs when a controller is plugged in. After Sleep(200) it reads the hardware and
        /// software details, and, unless all_blocked is already set, checks whether the controller
        /// holds a config.
        /// </summary>
        void usb_DeviceInsertEvent(object sender,USB.FindDeviceReturnEventArgs e) {
            usb.bDeviceIsSetup = false;
            config_downloaded = false;
            Sleep(200);

            GetAllHWSWDetails();
            RaiseHWSWDetailsReceivedEvent(null);

            if(!all_blocked) {
                // A result of 0 means there is no config: the controls stay locked and only the
                // file menus are enabled, so a config file must be loaded. Any other result loads
                // the controller's config into the form and unlocks it.
                if(usb.GetValidConfig() == 0) {
                    all_blocked = true;
                    UIActivate(false);
                    FileMenusActivate(true);
                    config_valid = false;
                    MessageBox.Show("There is no config in the controller. You will have to load a config file before gaining access to any of the controls.\n\r Go to 'File' and load your saved config, or load a new config by loading the 'default' config file.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                } else {
                    config_valid = true;
                    loadConfigFromControllerClickBody();
                    all_blocked = false;
                    UIActivate(true);
                    FileMenusActivate(true);

                    MessageBox.Show("The config in the controller has been loaded into the program.\n\r\n\rYou can continue making changes to the setup. Remember to save your config before exiting the program.","Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
                }
            } else {
                // When all_blocked was already set, both the controls and the file menus stay
                // disabled.
                UIActivate(false);
                FileMenusActivate(false);
            }

            // Polling starts and the device counts as connected only here, after any message box
            // above has been closed.
            tmrMonitor.Enabled=true;
            usb.bDeviceIsConnected=true;

            RaiseForm1UpdateEvent(null);


        }
    }
}
