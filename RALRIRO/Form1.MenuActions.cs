using System;
using System.Linq;
using System.Windows.Forms;

namespace RALRIRO {
    partial class Form1 {
        #region Profile Actions
        private void copyMyServerIDToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
            Clipboard.SetText(guid);
        }
        #endregion
        #region Main Screen Actions
        private void showServoCycleTimesToolStripMenuItem_Click(object sender, EventArgs e) {
            ShowCycleTimes();
        }
        private void showServoCycleTimesToolStripMenuItem_Paint(object sender, PaintEventArgs e) {
            if (!hidecycletimes) {
                showServoCycleTimesToolStripMenuItem.Text = "Show Servo Cycle Times (Controller Settings)";
            } else {
                showServoCycleTimesToolStripMenuItem.Text = "Hide Servo Cycle Times (Controller Settings)";
            }
        }
        public void ShowCycleTimes() {
            hidecycletimes = !hidecycletimes;

            label18.Visible = hidecycletimes;
            label10.Visible = hidecycletimes;
            label24.Visible = hidecycletimes;
            label21.Visible = hidecycletimes;
            label15.Visible = hidecycletimes;
            label27.Visible = hidecycletimes;
            tb11.Visible = hidecycletimes;
            tb21.Visible = hidecycletimes;
            tb31.Visible = hidecycletimes;
            tb41.Visible = hidecycletimes;
            tb51.Visible = hidecycletimes;
            tb61.Visible = hidecycletimes;
            lbl_AllCycleTime.Visible = hidecycletimes;
        }
        private void showGearCurrentsToolStripMenuItem_Click(object sender, EventArgs e) {
            ShowCurrents();
            Refresh();
        }
        private void showGearCurrentsToolStripMenuItem_Paint(object sender, PaintEventArgs e) {
            if (hidecurrents) {
                showGearCurrentsToolStripMenuItem.Text = "Hide Gear Currents (Controller Settings)";
            } else {
                showGearCurrentsToolStripMenuItem.Text = "Show Gear Currents (Controller Settings)";
            }
        }
        public void ShowCurrents() {
            hidecurrents = !hidecurrents;

            lblM1B.Visible = hidecurrents;
            lblM2B.Visible = hidecurrents;
            lblM3B.Visible = hidecurrents;
        }
        private void showAdditionalGearDoorSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (hidedoorsettings) {
                showAdditionalGearDoorSettingsToolStripMenuItem.Text = "Show Additional Gear Door Settings (Custom Settings)";
            } else {
                showAdditionalGearDoorSettingsToolStripMenuItem.Text = "Hide Additional Gear Door Settings (Custom Settings)";
            }
            ShowGearDoorSettings();
        }
        public void ShowGearDoorSettings() {
            hidedoorsettings = !hidedoorsettings;

            groupBoxB1.Visible = hidedoorsettings;
            groupBoxB2.Visible = hidedoorsettings;
        }
        private void showGearDelaysCustomSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (hidegeardelays) {
                showGearDelaysCustomSettingsToolStripMenuItem.Text = "Show Gear Delays (Custom Settings)";
            } else {
                showGearDelaysCustomSettingsToolStripMenuItem.Text = "Hide Gear Delays (Custom Settings)";
            }
            ShowGearDelays();
        }
        public void ShowGearDelays() {
            hidegeardelays = !hidegeardelays;

            groupBoxB4.Visible = hidegeardelays;
        }
        #endregion
        #region Controls Actions
        private void downloadConfigToControlUnitToolStripMenuItem_Click(object sender, EventArgs e) {
            downloadConfigToControlUnit_Body();

        }
        private void downloadConfigToControlUnit_Body() {


            Sleep(5);

            if (usb.Timer_Get(0) > (offset)) {
                MessageBox.Show("Reverse the sequence to the beginning before you download.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UserInterfaceToConfig();
            DownloadBodyServos(false);
            Sleep(5);
        }
        public bool remote_downloadConfigToControlUnit_Body() {
            if (usb.Timer_Get(0) > (offset)) {
                return false;
            }

            Sleep(5);


            DownloadBodyServos(false);
            Sleep(5);
            return true;
        }
        private void saveConfigInControlUnitToolStripMenuItem1_Click(object sender, EventArgs e) {
            saveConfigInControlUnitBody();
        }
        private void saveConfigInControlUnitBody() {
            miSaveControllerConfig.Enabled = false;
            SetConfig(true);
            SaveConfig();
            miSaveControllerConfig.Enabled = true;
            MessageBox.Show("The Gear Controller configuration has been saved.", "Info", MessageBoxButtons.OK);
            bSomeConfigSettingsHaveChanged = false;
        }
        public bool remote_saveConfigInControlUnitBody() {
            Sleep(offset);
            miSaveControllerConfig.Enabled = false;
            SetConfig(true);
            SaveConfig();
            miSaveControllerConfig.Enabled = true;
            bSomeConfigSettingsHaveChanged = false;
            return true;
        }
        private void openGearSettingsFolderToolStripMenuItem1_Click(object sender, EventArgs e) {
            string path = System.Windows.Forms.Application.StartupPath;
            if (MessageBox.Show("Please do not edit or delete files in this folder unless specifically told to do so. Changing files here may affect your program working or even damage your controller. ", "Config Settings", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) {
                path += "\\Gear Profiles";
                System.Diagnostics.Process.Start(path);
            }
        }
        private void clearNosegearErrorsToolStripMenuItem_Click(object sender, EventArgs e) {
            usb.SetMotorFailReason(0, 0);
        }
        private void clearMaingearLeftErrorsToolStripMenuItem_Click(object sender, EventArgs e) {
            usb.SetMotorFailReason(1, 0);
        }
        private void clearMainGearRightErrorsToolStripMenuItem_Click(object sender, EventArgs e) {
            usb.SetMotorFailReason(2, 0);
        }
        #endregion
        #region Help Actions
        private void openGearSettingsFolderToolStripMenuItem_Click(object sender, EventArgs e) {
            string path = System.Windows.Forms.Application.StartupPath;
            if (MessageBox.Show("Please do not edit or delete files in this folder unless specifically told to do so. Changing files here may affect your program working or even damage your controller. ", "Config Settings", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) {
                path += "\\Gear Profiles";
                System.Diagnostics.Process.Start(path);
            }
        }
        #endregion
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            AboutBox1 box = new AboutBox1();
            box.StartPosition = FormStartPosition.Manual;
            box.Location = this.Location;
            if (usb.bDeviceIsConnected) {
                box.unit_hw_sw = conf.GetHWType(conf.HWType) + "/" + conf.GetSW();
                if (conf.HWSerial == -1) {
                    box.serial = "Unit Serial No : Not Found";
                } else {
                    box.serial = "Unit Serial No : " + conf.HWSerial.ToString();
                }
                box.sw_release = conf.SWRelease;
            } else {
                box.unit_hw_sw = "HW/SW : No Controller connected";
                box.serial = "Serial No : No Controller connected";
                box.sw_release = "unknown";
            }
            box.Show();
        }


        private void pErrorMGLeft_Click(object sender, EventArgs e) {
            string message = "The controller thinks that this gear did not run correctly.\n\r\n\r";
            byte reason = 0;
            const byte AT_MAX_TIME_UP = 6; // synced with controller hex file 16/11/2020

            if (conf.controller.SeqPos == 1 || conf.controller.SeqPos == 3) { reason = conf.motors.motors[1].FailReasonUp; } else { reason = conf.motors.motors[1].FailReasonDown; }
            if (reason == AT_MAX_TIME_UP) {
                message += "It seems the gear ran much shorter than the allocated time for the profile.\n\r";
                message += "There are 2 options to try: \n\r";
                message += "1. Make the runtime shorter in the gear profile\n\r";
                message += "2. Make the runtime trigger point smaller\n\r\n\r";
            }
            message += "Gear Up Settings:\n\r\n\r";
            if (rbNA1.Checked) {
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from retracting.\n\r\n\r";
            } else {
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbsr3a.Checked) { message += "The Maingear Left strut door will stay open\n\r"; } else { message += "The Maingear Left strut door will stay closed\n\r"; }
                if (cbsr4a.Checked) { message += "The Maingear Left wheel door will stay open\n\r\n\r"; } else { message += "The Maingear Left wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }
            message += "Gear Down Settings:\n\r\n\r";
            if (rbNA2.Checked) {
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from extending.\n\r\n\r";
            } else {
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbse3a.Checked) { message += "The Maingear Left strut door will stay open\n\r"; } else { message += "The Maingear Left strut door will stay closed\n\r"; }
                if (cbse4a.Checked) { message += "The Maingear Left wheel door will stay open\n\r\n\r"; } else { message += "The Maingear Left wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }

            MessageBox.Show(message,"Error");
        }

        private void pErrorNG_Click(object sender, EventArgs e) {

            string message = "The controller thinks that this gear did not run correctly.\n\r\n\r";
            byte reason = 0;
            const byte AT_MAX_TIME_UP = 6; // synced with controller hex file 16/11/2020

            if (conf.controller.SeqPos == 1 || conf.controller.SeqPos == 3) { reason = conf.motors.motors[0].FailReasonUp; } else { reason = conf.motors.motors[0].FailReasonDown; }
            if (reason == AT_MAX_TIME_UP) {
                message += "It seems the gear ran much shorter than the allocated time fore the profile.\n\r";
                message += "There are 2 options to try: \n\r";
                message += "1. Make the runtime shorter in the gear profile\n\r";
                message += "2. Make the runtime trigger point smaller\n\r\n\r";
            }
            message += "Gear Up Settings:\n\r\n\r";
            if (rbNA1.Checked) { // no action
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from retracting.\n\r\n\r";
            } else { // door chosen action
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbsr1a.Checked) { message += "The Nosegear strut door will stay open\n\r"; } else { message += "The Nosegear strut door will stay closed\n\r"; }
                if (cbsr2a.Checked) { message += "The Nosegear wheel door will stay open\n\r\n\r"; } else { message += "The Nosegear wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }
            message += "Gear Down Settings:\n\r\n\r";
            if (rbNA2.Checked) { // no action
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from extending.\n\r\n\r";
            } else { // door chosen action
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbse1a.Checked) { message += "The Nosegear strut door will stay open\n\r"; } else { message += "The Nosegear strut door will stay closed\n\r"; }
                if (cbse2a.Checked) { message += "The Nosegear wheel door will stay open\n\r\n\r"; } else { message += "The Nosegear wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }

            MessageBox.Show(message, "Error");
        }

        private void pErrorMGRight_Click(object sender, EventArgs e) {
            string message = "The controller thinks that this gear did not run correctly.\n\r\n\r";
            byte reason = 0;
            const byte AT_MAX_TIME_UP = 6; // synced with controller hex file 16/11/2020

            if (conf.controller.SeqPos == 1 || conf.controller.SeqPos == 3) { reason = conf.motors.motors[2].FailReasonUp; } else { reason = conf.motors.motors[2].FailReasonDown; }
            if (reason == AT_MAX_TIME_UP) {
                message += "It seems the gear ran much shorter than the allocated time fore the profile.\n\r";
                message += "There are 2 options to try: \n\r";
                message += "1. Make the runtime shorter in the gear profile\n\r";
                message += "2. Make the runtime trigger point smaller\n\r\n\r";
            }
            message += "Gear Up Settings:\n\r\n\r";
            if (rbNA1.Checked) { // no action
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from retracting.\n\r\n\r";
            } else { // door chosen action
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbsr5a.Checked) { message += "The Maingear Right strut door will stay open\n\r"; } else { message += "The Maingear Right strut door will stay closed\n\r"; }

                if (cbsr6a.Checked) { message += "The Maingear Right wheel door will stay open\n\r\n\r"; } else { message += "The Maingear Right wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }
            message += "Gear Down Settings:\n\r\n\r";
            if (rbNA2.Checked) { // no action
                message += "You have chosen for the gear doors to take no action in this case.\n\r";
                message += "This means the doors will keep moving as per sequence.\n\r";
                message += "If the doors are in the way of the gear it may stop the gear from extending.\n\r\n\r";
            } else { // door chosen action
                message += "You have chosen for the gear doors to take a specific action in this case.\n\r";
                if (cbse5a.Checked) { message += "The Maingear Right strut door will stay open\n\r"; } else { message += "The Maingear Right strut door will stay closed\n\r"; }
                if (cbse6a.Checked) { message += "The Maingear Right wheel door will stay open\n\r\n\r"; } else { message += "The Maingear Right wheel door will stay closed\n\r\n\r"; }
                message += "The doors will move again once the gear runs correctly or if you clear the error under the Advanced Options menu.\n\r";
                message += "You can also click the green icon to the right to clear the error.\n\r\n\r";
            }
            MessageBox.Show(message, "Error");
        }

    }
}
