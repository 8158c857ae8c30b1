/*
 * Polls the controller's motor details on every monitor timer tick, and lets other code select
 * combo box entries by box number.
 */
using System;
using System.Windows.Forms;

namespace RALRIRO {
    partial class Form1 {
        private void tmrMonitor_Tick(object sender, EventArgs e) {
            usb.Motor_Get_Details();
        }
        /// <summary>
        /// Box numbers other than 1, 2 or 3 change nothing.
        /// </summary>
        public void SetComboBoxIndex(int combobox, int index) {
            switch (combobox) {
                case 1 : comboBox1.SelectedIndex = index;break;
                case 2: comboBox2.SelectedIndex = index; break;
                case 3: comboBox3.SelectedIndex = index; break;
            }
        }
    }
}
