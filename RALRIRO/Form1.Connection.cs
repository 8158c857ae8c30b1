namespace RALRIRO
{
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    // The names that the status and connection methods in RALRIRO.cs read, which come from
    // another connection design (serial port and RF links). Nothing in this program calls that
    // code; these are the plain declarations it needs to compile.
    struct OperatingState
    {
        public bool anyMoving, allLegsOpen, allLegsClosed, anyOutOfBounds, anyLocked, anyStalled, anyJammed, commsOK;
        public Color banner;
    }

    enum ConnectionMode { none, radioControl, serialConnection, USBConnection }

    class USBDeviceControlUnitState { public bool attached; }

    class GCSSettingsState { public bool servoCycleTimes, additionalDoorSettings, gearDelays, gearCurrents; }

    class FormMessageBox
    {
        public void showMessage(string caption, string text) { MessageBox.Show(text, caption); }
    }

    public partial class Form1
    {
        ConnectionMode connectionMode = ConnectionMode.USBConnection;
        SerialPort comPort = new SerialPort();
        displayValues currentDso;
        USBDeviceControlUnitState USBDeviceControlUnit = new USBDeviceControlUnitState();
        GCSSettingsState GCSSettings = new GCSSettingsState();
        FormMessageBox formMessageBox = new FormMessageBox();
        int PwmCommandsPerSecond;
        RALRIROCheckBox cb_Gear2_Active = new RALRIROCheckBox(), cb_Gear3_Active = new RALRIROCheckBox();
        ToolStripMenuItem breakToolStripMenuItem = new ToolStripMenuItem(), breakToolStripMenuItem1 = new ToolStripMenuItem();

        bool ResponsiveUSBTest() { return usb.bDeviceIsConnected; }

        void updateVoltageState(displayValues dv, bool show) { }

        gearActiveStates getGearActiveStates() { return new gearActiveStates(); }
    }
}
