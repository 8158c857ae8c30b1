/*
 * Handles events for the main window: it tracks mouse presses on timeBar1, copies radio-button
 * choices into conf and sends frame rates to the device through usb, starts an external flasher,
 * and writes gear profiles as XML files. It also opens help and dialogs, sends servo and motor
 * commands from buttons and panels, and releases resources on Dispose. The handlers share the
 * form's state: ui_init suppresses reactions while it is set, conf holds the configuration that
 * UserInterfaceToConfig fills from the controls, and usb carries commands to the controller.
 * Change flags such as CustomSettingsHaveChanged and FrameRatesHaveChanged record edits, and
 * show_ocnce_servo_adjustment_window limits the automatic servo dialog to one showing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using static RALRIRO.ConfigDL5XX;

namespace RALRIRO
{
    //=====================================================================
    // Form 1 Helpers
    //=====================================================================
    // The form, Form1, is the main window of the program where the user can interact
    // with the controller settings. It also displays status information
    // from the system.
    public partial class Form1 : Form
    {
        //=====================================================================
        // Form1_MouseDown()
        //=====================================================================
        // Detect a mouse button press over the Form1 window
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
        }
        //=====================================================================
        // Form1_MouseUp()
        //=====================================================================
        // Detect a mouse button release over the Form1 window
        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
        }
        //=====================================================================
        // timeBar1_MouseDown()
        //=====================================================================
        // Detect a mouse button press over the timeBar1 control
        private void timeBar1_MouseDown(object sender, MouseEventArgs e)
        {
            // The flag stays true from this press until the matching MouseUp on timeBar1 clears
            // it, so it marks a press or drag in progress on that control.
            bMouseDownActive = true;
        }
        //=====================================================================
        // timeBar1_MouseUp()
        //=====================================================================
        // Detect a mouse button release over the timeBar1 control
        private void timeBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // If the button is released outside timeBar1 this handler may not run, and then the
            // flag keeps its last value until the next release over the control.
            bMouseDownActive = false;
        }
        //=====================================================================
        // panel1_Paint()
        //=====================================================================
        // Paint/redraw the panel1 control.
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }
        //=====================================================================
        // SetGearLinkBody()
        //=====================================================================
        // If the radiobuttons for gear linkage changed, copy the controls into
        // the configuration and flag the custom settings as changed.
        private void SetGearLinkBody()
        {
            // While ui_init is true this returns at once, so radio-button changes made in that
            // phase neither overwrite conf nor mark the settings as changed.
            if (ui_init) return;

            // UserInterfaceToConfig copies the controls into conf as a whole, so the gear linkage
            // choice is stored together with every other setting on the form.
            UserInterfaceToConfig();
            this.CustomSettingsHaveChanged=true;
        }
        //=====================================================================
        // rbL_CheckedChanged()
        //=====================================================================
        // If the radiobuttons for gear linkage changed, copy the controls into
        // the configuration and flag the custom settings as changed.
        private void rbL_CheckedChanged(object sender, EventArgs e)
        {
            // WinForms raises CheckedChanged both on the button that becomes unchecked and on the
            // one that becomes checked, so one user click runs SetGearLinkBody twice; each run
            // copies the full UI state, so the second run gives the same result.
            SetGearLinkBody();
        }
        //=====================================================================
        // SetFrameRatesBody()
        //=====================================================================
        // If the frame rates are changed, adjust the device accordingly.
        private void SetFrameRatesBody()
        {
            // Same ui_init guard as SetGearLinkBody: no flagging, copying or device traffic
            // happens during that phase.
            if (ui_init) return;

            FrameRatesHaveChanged = true;
            // The copy has to come before the checks below, because they read the Active flags
            // from conf, not from the radio buttons.
            UserInterfaceToConfig();

            // Send the frame rate of the active selection to the device.
            if (conf.servos._frm12.Active)
            {
                // The checks are independent ifs, not else-if, so if more than one setting were
                // active in conf each rate would be sent in turn in this order, 12 through 35.
                usb.ServoSetFramRate(conf.servos._frm12.GetFrameRate());
            }
            if (conf.servos._frm15.Active)
            {
                usb.ServoSetFramRate(conf.servos._frm15.GetFrameRate());
            }
            if (conf.servos._frm18.Active)
            {
                usb.ServoSetFramRate(conf.servos._frm18.GetFrameRate());
            }
            if (conf.servos._frm21.Active)
            {
                usb.ServoSetFramRate(conf.servos._frm21.GetFrameRate());
            }
            if (conf.servos._frm25.Active)
            {
                usb.ServoSetFramRate(conf.servos._frm25.GetFrameRate());
            }
            if (conf.servos._frm35.Active)
            {
                usb.ServoSetFramRate(conf.servos._frm35.GetFrameRate());
            }
        }
        //=====================================================================
        // rbfr_CheckedChanged( )
        //=====================================================================
        // There's one event handler for all the radiobuttons used to set the
        // frame rate.  Radiobuttons are all forced to be mutually exclusive
        // (only one active at a time) unless there's a different form control inbetween.
        private void rbfr_CheckedChanged(object sender, EventArgs e)
        {
            // This runs once for each radio button whose Checked state changes, so one switch of
            // the selection can call SetFrameRatesBody twice and send the active rate to the
            // device each time.
            SetFrameRatesBody();
        }
        //=====================================================================
        // miFlash500() Flash Controller Menu Item
        //=====================================================================
        private void miFlash500(Object sender, EventArgs e)
        {
            // Only the flasher path depends on the device type; the same PIC_BL.exe name is looked
            // up under the program's startup folder.
            ProcessStartInfo info = new ProcessStartInfo();
            
            // Devices of type DLxxx or DLxxxNP run the flasher from the Flash folder and DLx5x or
            // DLx5xNP from Flash2; for any other device type there is no flasher to start.
            if (device_type == USB.DEVICE_TYPE.DLxxx ||
                device_type == USB.DEVICE_TYPE.DLxxxNP)
                info.FileName = Path.Combine(Application.StartupPath, "Flash", "PIC_BL.exe");
            else if (device_type == USB.DEVICE_TYPE.DLx5x ||
                     device_type == USB.DEVICE_TYPE.DLx5xNP)
                info.FileName = Path.Combine(Application.StartupPath, "Flash2", "PIC_BL.exe");
            else
                return;
            info.CreateNoWindow = true;
            // Process.Start can return null when no new process is started, so p is checked.
            using (Process p = Process.Start(info))
            {
                // WaitForExit blocks the UI thread, so the main window does not respond until the
                // flasher process ends.
                if (p != null) p.WaitForExit();
            };
        }
		//=====================================================================
		// ExtractControllerGearProfilesToolStripMenuItem_Click()
		//=====================================================================
		// Extract the gear profiles of the saved configuration into the
        // gear profile directory.
		private void ExtractControllerGearProfilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// An empty name or default.cxo means the configuration has not been saved under a name
			// of its own, so extraction is refused with a hint.
			if (conf.ConfigFileName == "" || conf.ConfigFileName == "default.cxo")
			{
				MessageBox.Show("First save the config.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
            // ExtractGearProfiles is treated as succeeding only when it returns 0; any other value
            // shows the error box.
            if (conf.ExtractGearProfiles(this.GearConfigDirectory) == 0)
            {
                MessageBox.Show("Gear Profiles Saved", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("There was an error saving the files", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The dropdowns are refilled in both outcomes, so any profile files now in
            // GearConfigDirectory appear in the lists.
            PopulateGearTypeDropDowns();
        }
		//=====================================================================
		// btnGearProfileSaveAs_Click()
		//=====================================================================
		// Save the current gear profile under a new name in the gear profile directory.
		private void btnGearProfileSaveAs_Click(object sender, EventArgs e)
		{
            try
            {
                // Only acts when a gear file name is set; with null or an empty name the click
                // does nothing and shows no message.
                if (this.gearfilename != null && this.gearfilename != "")
                {
                    // The serializer is built for ConfigDL5XX.gearsettings and writes the form's
                    // gearsettings object, so the .gxs file holds exactly that type's XML.
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigDL5XX.gearsettings));
                    FileStream fs = null;
                    SaveFileDialog fileDialog = new SaveFileDialog();
                    fileDialog.InitialDirectory = GearConfigDirectory;
                    fileDialog.DefaultExt = "*.gxs";
                    fileDialog.Filter = "Gear Profile Files |*.gxs";
                    fileDialog.ShowDialog(this);
                    // The target path is rebuilt from GearConfigDirectory plus the value
                    // SplitoutFileName returns, so the folder picked in the dialog is not used
                    // directly.
                    string filenoPath = SplitoutFileName(fileDialog.FileName);
                    // Cancelling the dialog leaves FileName empty, and the method returns before
                    // any file is opened.
                    if (fileDialog.FileName == "")
                    {
                        return;
                    }
                    // Plain string concatenation adds no separator, so GearConfigDirectory must
                    // end with one for the path to land inside it; FileMode.Create overwrites an
                    // existing file of the same name.
                    fs = File.Open(this.GearConfigDirectory + filenoPath, FileMode.Create, FileAccess.Write);
                    serializer.Serialize(fs, gearsettings);
                    fs.Close();
                    // RaiseForm1UpdateEvent is called only after the file is closed, so handlers
                    // it reaches see the file already written.
                    RaiseForm1UpdateEvent(null);
                    MessageBox.Show("The profile has been saved.\n\rTo use this in your program you have to select it in the gear dropdowns.", "Gear Profile Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    try
                    {
                        // The part before the first dot is passed to the dropdown refresh, for
                        // example climb.gxs gives climb and my.prof.gxs gives my.
                        string[] split = filenoPath.Split('.');
                        if (split != null)
                        {
                            PopulateGearTypeDropDowns(split[0]);
                        }else { PopulateGearTypeDropDowns(); }
                    }
                    catch (Exception){ PopulateGearTypeDropDowns(); }
                }
            } catch (Exception)
            {
                // The outer catch covers the dialog, the file open and the serialization, so any
                // failure there ends in this single error message.
                MessageBox.Show("There was an error saving the profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
        private void servoSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up as Help\Help.chm under the program's startup folder.
            Help.ShowHelp(this, Application.StartupPath + "\\Help\\Help.chm");
        }
        //=====================================================================
        // SetMenus()
        //=====================================================================
        // Enable or disable the configuration file and controller menu items.
        private void SetMenus(bool b)
        {
            // One flag switches all seven configuration and controller menu items together, so
            // they are never enabled separately through this method.
            miLoadControllerConfig.Enabled = b;
            miLoadConfigFile.Enabled = b;
            miSaveConfigFile.Enabled = b;
            miSaveConfigFileAs.Enabled = b;
            miGetFilesFromServer.Enabled = b;
            miDownloadControllerConfig.Enabled = b;
            miSaveControllerConfig.Enabled = b;
        }
        private void setupOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens modally at the mouse cursor, so this handler returns only after the
            // user closes it.
            new SetupOverview()
            {
                StartPosition = FormStartPosition.Manual,
                Location = System.Windows.Forms.Cursor.Position
            }.ShowDialog();
        }
        private void servoAdjustmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowServoAdjustmentBody();
        }
        private void ShowServoAdjustment()
        {
            // ShowServoAdjustment opens the dialog only if it has not been shown before, while the
            // menu item calls the body directly and always opens it.
            if (!show_ocnce_servo_adjustment_window) ShowServoAdjustmentBody();
        }
        private void ShowServoAdjustmentBody()
        {
            // The flag is set before the dialog opens, so after a menu-driven showing any later
            // ShowServoAdjustment call is skipped as well.
            show_ocnce_servo_adjustment_window = true;
            new ServoAdjust()
            {
                StartPosition = FormStartPosition.Manual,
                Location = System.Windows.Forms.Cursor.Position
            }.ShowDialog();
        }
        private void button2_Click_2(object sender, EventArgs e)
        {
            DisableServoAdjustments();
        }
        private void button3_Click_1(object sender, EventArgs e)
        {
            EnableServoAdjustments();
        }
        private void button4_Click(object sender, EventArgs e)
        {
            usb.Servo_Set_Pos(0,0);
        }
        private void panel8_Click(object sender, EventArgs e)
        {
            // The three panels differ only in the first argument to SetMotorFailReason, 2 for
            // panel8, 0 for panel7 and 1 for panel6, and each then disables servo adjustments.
            usb.SetMotorFailReason(2, 0);
            DisableServoAdjustments();
        }
        private void panel7_Click(object sender, EventArgs e)
        {
            usb.SetMotorFailReason(0, 0);
            DisableServoAdjustments();
        }
        private void panel6_Click(object sender, EventArgs e)
        {
            usb.SetMotorFailReason(1, 0);
            DisableServoAdjustments();
        }
        private void panel5_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void panel5_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pErrorMGRight_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
		private void pClearRight_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void pClearNose_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void pErrorNG_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void panel4_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void pClearLeft_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void pErrorMGLeft_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void panel3_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void pClearRight_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pErrorMGRight_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pClearNose_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pErrorNG_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void panel4_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pClearLeft_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pErrorMGLeft_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void panel3_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Panel)(sender)).Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void button2_Click_3(object sender, EventArgs e)
        {
            usb.Set_Stick_Seq(6);
        }
        private void button3_Click_2(object sender, EventArgs e)
        {
            DisableServoAdjustments();
        }
        private void button4_Click_1(object sender, EventArgs e)
        {
            EnableServoAdjustments();
        }
        private void button7_Click(object sender, EventArgs e)
        {
            // Setting Checked from code raises the checkbox's CheckedChanged event just as a user
            // click would, so whatever handles that event runs on this toggle as well.
            if (cb_Gear1_Active.Checked ==true)
            {
                cb_Gear1_Active.Checked = false;
            }
            else
            {
                cb_Gear1_Active.Checked = true;
            }
        }
        private void button8_Click(object sender, EventArgs e)
        {
            forwardbody();
        }
        private void button9_Click(object sender, EventArgs e)
        {
            revbody();
        }
        private void button7_Click_1(object sender, EventArgs e)
        {
            EnableServoAdjustments();
        }
        //=====================================================================
        // Dispose()
        //=====================================================================
        // Release the font and the designer components.
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, so the font and designer
            // components are released then and left alone when the finalizer runs.
            if (disposing && components != null)
            {
                font2.Dispose();
                components.Dispose();
            }
            // The base Dispose runs in every case, so the window handle and base resources are
            // released even when components is null.
            base.Dispose(disposing);
        }
    }
}
