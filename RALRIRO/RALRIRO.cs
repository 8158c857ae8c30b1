/*
 * Turns controller readings into the form's status strip, error panels, gear checkboxes and menu
 * and tab states. A displayValues snapshot is passed by value into showV, which updates voltages
 * and then the stick, and into showAlarm, which gets an OperatingState from GetOperatingState and
 * writes its flags into tsslAction. The shared fields connectionMode, comPort and currentDso
 * decide what updateDeviceText and updateBreakText show. GCSConfigLoaded refreshes the gear
 * checkboxes and the advanced menu from GCSSettings. InitializeComponent builds the designer
 * layout and then hands off to three further initialisation methods.
 */
using HIDLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace RALRIRO
{
    /// <summary>
    /// One snapshot of readings, passed by value, so a method that receives it cannot change the
    /// caller's copy. Each ushort voltage field has a double field of the same name ending in
    /// Display, and several values also have a text field for labels.
    /// </summary>
    public struct displayValues
    {
        public ushort stickMode;
        public string stickModeText;
        public ushort stickPosMicros;
        public string stickPosText;
        public string stickGearPos;
        public ushort controlUnitVoltage;
        public ushort servoBatteryVoltageMain;
        public ushort servoBatteryVoltageNose;
        public ushort handsetBatteryVoltage;

        public double controlUnitVoltageDisplay;
        public double servoBatteryVoltageMainDisplay;
        public double servoBatteryVoltageNoseDisplay;
        public double handsetBatteryVoltageDisplay;
        public string voltageStatusText;

        public int maxServoCycleTime;
        public int mAhUsed;


    }


    /// <summary>
    /// Filled by getGearActiveStates and read by updateMonitorButtons, one flag per gear.
    /// </summary>
    struct gearActiveStates
    {
        public bool M1Active;
        public bool M2Active;
        public bool M3Active;
        public bool NGActive;
    }


    public partial class Form1 : Form
    {

        bool[] nextServoMovementLarge;



        //Can't enable main buttons until the serial port has been selected
        private void EnableMainButtons(bool Enabled)
        {
            // Both branches set the same eight controls: the open and close buttons, both extend
            // and retract pairs, and both break menu items. A control added to one branch must
            // also be added to the other, or it will be switched only one way.
            if (!Enabled)
            {
                btn_open.Enabled = false;
                btn_close.Enabled = false;
                btnExtend.Enabled = false;
                btnExtend2.Enabled = false;
                btnRetract.Enabled = false;
                btnRetract2.Enabled = false;
                breakToolStripMenuItem.Enabled = false;
                breakToolStripMenuItem1.Enabled = false;
            }
            else
            {
                btn_open.Enabled = true;
                btn_close.Enabled = true;
                btnExtend.Enabled = true;
                btnExtend2.Enabled = true;
                btnRetract.Enabled = true;
                btnRetract2.Enabled = true;
                breakToolStripMenuItem.Enabled = true;
                breakToolStripMenuItem1.Enabled = true;
            }
        }


  
        /// <summary>
        /// Writes into tsslVoltages, so this text shares one status slot with anything else that
        /// sets that label, and the last writer wins.
        /// </summary>
        private void SetLandingGearTextState(string Text, Color color)
        {       
            tsslVoltages.Text = Text;
            tsslVoltages.ForeColor = color;
          
        }
  
        /// <summary>
        /// Both callees get their own copy of the struct, so changes made inside updateVoltageState
        /// are not seen by updateStick.
        /// </summary>
        private void showV (displayValues displayValues)
        {
            // Voltage state is updated before the stick display.
            updateVoltageState(displayValues, true);
            updateStick(displayValues);

        }

        private void updateStick(displayValues displayValues)
        {
         
        }
        /// <summary>
        /// Rebuilds tsslAction from an empty string on every call, so no flag text carries over
        /// from the previous update. With GetOperatingState as shown, every any-flag is false, so
        /// the label reads "." in green on White.
        /// </summary>
        private void showAlarm(displayValues displayValues)
        {
            OperatingState OS = GetOperatingState(displayValues);

            tsslAction.Text = "";
            if (OS.anyLocked) tsslAction.Text += "LOCKED >> ";
            if (OS.anyMoving) tsslAction.Text += "MOVING >> ";
            if (OS.anyStalled) tsslAction.Text += "STALLED >> ";
            if (OS.anyJammed) tsslAction.Text += "JAMMED >> ";
            // Each flag appends a ">> " separator and the trailing one is trimmed. For example,
            // "LOCKED >> MOVING >> " becomes "LOCKED >> MOVING.". With no flags set the label
            // shows only ".".
            tsslAction.Text = tsslAction.Text.TrimEnd(new char[] { '>', ' ' }) + ".";
            // Jammed or locked shows red. Otherwise moving shows black, and anything else shows
            // green. So a gear that is only stalled still shows green.
            tsslAction.ForeColor = OS.anyJammed || OS.anyLocked ? Color.Red : OS.anyMoving ? Color.Black : Color.Green;
            // The background comes from OS.banner, independently of the text colour chosen above.
            tsslAction.BackColor = OS.banner;

        }



        /// <summary>
        /// Each checkbox is updated only while it is checked, so unchecking one freezes its last
        /// "Active" or "In-Active" caption.
        /// </summary>
        void updateMonitorButtons()
        {

            // Only M1, M2 and M3 are read here. NGActive is not used.
            gearActiveStates GAS = getGearActiveStates();
            // An unchecked box keeps whatever text and colour it last had.
            if (cb_Gear1_Active.Checked)
            {
                // Red marks an active gear and black an inactive one. Gear 2 and gear 3 below
                // follow the same pattern.
                cb_Gear1_Active.ForeColor = GAS.M1Active ? Color.Red : Color.Black;
                cb_Gear1_Active.Text = GAS.M1Active ? "Active" : "In-Active";
            }
            if (cb_Gear2_Active.Checked)
            {
                cb_Gear2_Active.ForeColor = GAS.M2Active ? Color.Red : Color.Black;
                cb_Gear2_Active.Text = GAS.M2Active ? "Active" : "In-Active";
            }

            if (cb_Gear3_Active.Checked)
            {
                cb_Gear3_Active.ForeColor = GAS.M3Active ? Color.Red : Color.Black;
                cb_Gear3_Active.Text = GAS.M3Active ? "Active" : "In-Active";
            }
        }

        /// <summary>
        /// Each panel's visibility is set on every call, so a panel hidden earlier can reappear if
        /// its bit is clear now.
        /// </summary>
        void clearErrors(byte ClearWhich)
        {
            // Bit 0 is the left main gear, bit 1 the right main gear and bit 2 the nose gear. A
            // set bit hides that error panel and a clear bit shows it. For example, clearErrors(5)
            // hides the left and nose panels and makes the right panel visible.
            pErrorMGLeft.Visible = !((ClearWhich & 1) == 1);
            pErrorMGRight.Visible = !((ClearWhich & 2) == 2);
            pErrorNG.Visible = !((ClearWhich & 4) == 4);

        }
        void clearErrors()
        {
            // 0xFF sets all three used bits, so every error panel is hidden. The higher bits are
            // ignored.
            clearErrors(0xFF);
        }

        /// <summary>
        /// Public entry point run after configuration is loaded. It refreshes the gear checkboxes
        /// first and then the advanced menu check marks, tabs and enable state.
        /// </summary>
        public void GCSConfigLoaded()
        {

            //Update the critical values for this item
            updateMonitorButtons();
            enableDisableAdvancedMenu();

        }



        //just displaying the text box
        void updateBreakText()
        {
            // Any exception from reading currentDso or setting the labels ends up in the catch
            // below.
            try
            {
                // When this item is checked, the labels show fixed captions instead of live stick
                // values.
                if (breakToolStripMenuItem1.Checked)
                {
                    this.tsslStickMode.Text = "Tx Ch";
                    this.lblStickPos.Text = "Tx Ch Pos";
                    this.lblGearPos.Text = "";
                }
                else
                {

                    // When connectionMode is none or any value other than the three handled here,
                    // neither branch runs and the three labels keep their previous text.
                    if (connectionMode == ConnectionMode.radioControl)
                    {
                        this.tsslStickMode.Text = currentDso.stickModeText;
                        this.lblStickPos.Text = currentDso.stickPosText;
                        // A null gear position is shown as an empty label.
                        this.lblGearPos.Text = currentDso.stickGearPos == null ? "" : currentDso.stickGearPos;


                    }
                    else if (connectionMode == ConnectionMode.serialConnection || connectionMode == ConnectionMode.USBConnection)
                    {
                        this.tsslStickMode.Text = "";
                        this.lblStickPos.Text = "";
                        this.lblGearPos.Text = "";
                    }

                }

       

            }
            catch (Exception ex)
            {
                // Exceptions are reported to the user here and not rethrown.
                formMessageBox.showMessage("Error", "Error occuring when updating text box  " + ex.Message);
            }



        }

        /// <summary>
        /// Summarises the connection in tssl1: black when the device is usable and red otherwise.
        /// The USB case with the port closed is the only one that probes the device.
        /// </summary>
        void updateDeviceText()
        {
            try
            {

                // A null comPort counts as not open.
                if (comPort == null || comPort.IsOpen == false)
                {
                    if (connectionMode == ConnectionMode.USBConnection)
                    {

                        // Responsiveness is tested before attachment, so an attached device that
                        // does not answer shows "Not Responsive".
                        if (ResponsiveUSBTest())
                        {
                            // The rate is PwmCommandsPerSecond followed by Hz. For example, 50
                            // gives a caption ending in "@ 50Hz"; the two red USB captions use the
                            // same suffix.
                            this.tssl1.Text = "USB device: E2 @ " + PwmCommandsPerSecond.ToString() + "Hz";

                            this.tssl1.ForeColor = Color.Black;
                        }
                        else if (!USBDeviceControlUnit.attached)
                        {
                            this.tssl1.Text = "USB device: Not Attached" + " @ " + PwmCommandsPerSecond.ToString() + "Hz";

                            this.tssl1.ForeColor = Color.Red;
                        
                        }
                        else
                        {
                            this.tssl1.Text = "USB device: Not Responsive" + " @ " + PwmCommandsPerSecond.ToString() + "Hz";

                            this.tssl1.ForeColor = Color.Red;
                        }


                    }
                    else
                    {
                        // With the port closed, serial, radio-control and none modes all fall here
                        // and show "Not Connected".
                        this.tssl1.Text = "Not Connected";

                        this.tssl1.ForeColor = Color.Red;
                    }
                    // The action label is cleared whenever the port is not open, whatever the
                    // device state.
                    tsslAction.Text = "";


                }
                else // serial port is open and working
                {
                    // With the port open, serialConnection shows the port name and baud rate, for
                    // example "COM3: 9600baud". Every other mode, including USBConnection, gets
                    // the RF caption below.
                    if (connectionMode == ConnectionMode.serialConnection)
                    {
                        this.tssl1.Text = comPort.PortName + ": " + comPort.BaudRate + "baud";
                        this.tssl1.ForeColor = Color.Black;
                        this.tsslAction.Text = "";
                    }
                    else
                    { //RF 
                        this.tssl1.Text = "RF Unit: @ " + PwmCommandsPerSecond.ToString() + "Hz";
                        this.tssl1.ForeColor = Color.Black;
                        this.tsslAction.Text = "";
                    }
                }
            }
            catch
            {
                // Unlike updateBreakText, a failure here shows no message box; it only turns tssl1
                // red with the port name.
                this.tssl1.Text = comPort.PortName + " device";
                this.tssl1.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// determining the state of each leg and whether any legs are moving or stalled.
        /// or all Legs are not communicating (CommsOK==false)
        /// </summary>
        /// <returns></returns>
        OperatingState GetOperatingState(displayValues displayV)
        {
            // Every field is assigned explicitly, so the result does not depend on how
            // OperatingState initialises its members.
            OperatingState result = new OperatingState();
            result.anyMoving = false;
            result.banner = Color.White;
            result.allLegsOpen = false;
            result.allLegsClosed = false;
            result.anyOutOfBounds = false;
            result.anyLocked = false;
            result.anyStalled = false;
            result.anyJammed = false;
            // && binds tighter than ||, so this reads (open && serial) || not serial. A null comPort
            // counts as not open.
            result.commsOK = comPort != null && comPort.IsOpen && connectionMode == ConnectionMode.serialConnection || connectionMode != ConnectionMode.serialConnection; //Ok if serialport is open, or if using PWM

   
           
            // Only commsOK is computed here. In serial mode it is true only if comPort exists and
            // is open; any other mode gives true whatever the port state. For example,
            // USBConnection with comPort null still returns commsOK true.
            return result;

        }

  
        protected void tmrPauseBetweenCommsTransactions()
        {

        }

        /// <summary>
        /// These tabs are only relevant to a servo controller, but it doesn't do any harm to leave them in
        /// </summary>
        void updateTabsEnabledVisible(int tabNum, bool Enabled)
        {
            // The property is assigned only when it differs, so repeated calls with the same state
            // change nothing.
            if(tabControl1.TabPages[tabNum].Enabled!=Enabled)
                    tabControl1.TabPages[tabNum].Enabled = Enabled;

        }


        /// <summary>
        /// Check marks come from four GCSSettings flags, but only additionalDoorSettings and
        /// servoCycleTimes also drive tab visibility. The gearDelays and gearCurrents settings
        /// change nothing but their check marks.
        /// </summary>
        void enableDisableAdvancedMenu()
        {

            showServoCycleTimesToolStripMenuItem.Checked = GCSSettings.servoCycleTimes;  //The user always sees the settings - whether accurate or not
            showAdditionalGearDoorSettingsToolStripMenuItem.Checked = GCSSettings.additionalDoorSettings;
            showGearDelaysCustomSettingsToolStripMenuItem.Checked = GCSSettings.gearDelays;
            showGearCurrentsToolStripMenuItem.Checked = GCSSettings.gearCurrents;
            
            // Tab visibility follows the same settings as the menu check marks: tabPage2 for door
            // settings, tabPage3 for servo cycle times.
            tabPage2.Visible = GCSSettings.additionalDoorSettings;
            tabPage3.Visible = GCSSettings.servoCycleTimes;

            // The config file items are hidden every time this runs, whatever the settings or
            // connection.
            miLoadConfigFile.Visible = false;
            miSaveConfigFile.Visible = false;
            miSaveConfigFileAs.Visible = false;

            // Any connection mode other than none enables the advanced menu.
            advancedOptionsToolStripMenuItem.Enabled = connectionMode != ConnectionMode.none;

        }



        /// <summary>
        /// The try block is empty, so the catch cannot run, and the error text names the
        /// control-buttons timer tick.
        /// </summary>
        void updateControlButtonsEnables()
        {
            try
            {

            }
            catch (Exception ex)
            {
                formMessageBox.showMessage("Error", "Error - tmrControlButtons.tick: " + ex.Message.ToString());
            }

        }


        /// <summary>
        /// Constructs every control, suspends layout on the containers, sets properties and wires
        /// handlers, then calls InitializeComponentPart2, Part3 and Part4 in that order.
        /// tmrUSBDevice (1000 ms), timer1 (500 ms) and tmrControlButtons (200 ms) start enabled.
        /// tmrMonitor is never enabled here, so it stays off until other code starts it.
        /// tmrTimeBarRefresh takes its interval from offset.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadControllerConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveConfigFileAs = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miGetFilesFromServer = new System.Windows.Forms.ToolStripMenuItem();
            this.sendFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMyServerIDToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serializeConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.falshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupOverviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.servoAdjustmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pWMActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pWMDisableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showServoCycleTimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGearCurrentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGearDelaysCustomSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAdditionalGearDoorSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDownloadControllerConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveControllerConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.openGearSettingsFolderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearNosegearErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearMaingearLeftErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearMainGearRightErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.extractControllerGearProfilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrUSBDevice = new System.Windows.Forms.Timer(this.components);
            this.Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel11 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslAction = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblmAh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStickMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStickPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGearPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVoltages = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslConfigFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tmrMonitor = new System.Windows.Forms.Timer(this.components);
            this.tmrTimeBarRefresh = new System.Windows.Forms.Timer(this.components);
            this.tmrControlButtons = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxB4 = new GroupBoxB();
            this.label199 = new System.Windows.Forms.Label();
            this.label198 = new System.Windows.Forms.Label();
            this.nmGear3DelayD = new RALRIRONumericUpDown();
            this.nmGear2DelayD = new RALRIRONumericUpDown();
            this.nmGear1DelayD = new RALRIRONumericUpDown();
            this.label170 = new System.Windows.Forms.Label();
            this.nmGear3Delay = new RALRIRONumericUpDown();
            this.nmGear2Delay = new RALRIRONumericUpDown();
            this.nmGear1Delay = new RALRIRONumericUpDown();
            this.label169 = new System.Windows.Forms.Label();
            this.label168 = new System.Windows.Forms.Label();
            this.label167 = new System.Windows.Forms.Label();
            this.label166 = new System.Windows.Forms.Label();
            this.label165 = new System.Windows.Forms.Label();
            this.label164 = new System.Windows.Forms.Label();
            this.label163 = new System.Windows.Forms.Label();
            this.label162 = new System.Windows.Forms.Label();
            this.label161 = new System.Windows.Forms.Label();
            this.groupBoxB_GDM = new GroupBoxB();
            this.label146 = new System.Windows.Forms.Label();
            this.label145 = new System.Windows.Forms.Label();
            this.label143 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.rbL2 = new System.Windows.Forms.RadioButton();
            this.rbL1 = new System.Windows.Forms.RadioButton();
            this.groupBoxB_SFR = new GroupBoxB();
            this.label77 = new System.Windows.Forms.Label();
            this.rbfr6 = new System.Windows.Forms.RadioButton();
            this.rbfr1 = new System.Windows.Forms.RadioButton();
            this.rbfr5 = new System.Windows.Forms.RadioButton();
            this.rbfr2 = new System.Windows.Forms.RadioButton();
            this.rbfr4 = new System.Windows.Forms.RadioButton();
            this.rbfr3 = new System.Windows.Forms.RadioButton();
            this.groupBoxB2 = new GroupBoxB();
            this.label156 = new System.Windows.Forms.Label();
            this.label147 = new System.Windows.Forms.Label();
            this.rbCA1 = new System.Windows.Forms.RadioButton();
            this.cbsr5b = new RALRIROCheckBox();
            this.rbNA1 = new System.Windows.Forms.RadioButton();
            this.label49 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.cbsr1a = new RALRIROCheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.cbsr1b = new RALRIROCheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.cbsr2a = new RALRIROCheckBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cbsr2b = new RALRIROCheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cbsr3a = new RALRIROCheckBox();
            this.cbsr6b = new RALRIROCheckBox();
            this.cbsr3b = new RALRIROCheckBox();
            this.cbsr6a = new RALRIROCheckBox();
            this.cbsr4a = new RALRIROCheckBox();
            this.cbsr4b = new RALRIROCheckBox();
            this.cbsr5a = new RALRIROCheckBox();
            this.groupBoxB1 = new GroupBoxB();
            this.label160 = new System.Windows.Forms.Label();
            this.label159 = new System.Windows.Forms.Label();
            this.rbCA2 = new System.Windows.Forms.RadioButton();
            this.label64 = new System.Windows.Forms.Label();
            this.rbNA2 = new System.Windows.Forms.RadioButton();
            this.label63 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cbse1a = new RALRIROCheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cbse1b = new RALRIROCheckBox();
            this.label59 = new System.Windows.Forms.Label();
            this.cbse2a = new RALRIROCheckBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cbse2b = new RALRIROCheckBox();
            this.label61 = new System.Windows.Forms.Label();
            this.cbse3a = new RALRIROCheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.cbse3b = new RALRIROCheckBox();
            this.cbse6b = new RALRIROCheckBox();
            this.cbse4a = new RALRIROCheckBox();
            this.cbse6a = new RALRIROCheckBox();
            this.cbse4b = new RALRIROCheckBox();
            this.cbse5b = new RALRIROCheckBox();
            this.cbse5a = new RALRIROCheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxB_GC = new GroupBoxB();
            this.btnGearActive = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRetract = new System.Windows.Forms.Button();
            this.btnExtend = new System.Windows.Forms.Button();
            this.groupBoxB_SI = new GroupBoxB();
            this.label171 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lblSeqMaxTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timeBar2 = new TimeBarMulti();
            this.label3 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.label130 = new System.Windows.Forms.Label();
            this.groupBoxB_SM = new GroupBoxB();
            this.fButton_close = new FButton();
            this.fButton_open = new FButton();
            this.servoDrawing1 = new ServoDrawing();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_open = new System.Windows.Forms.Button();
            this.timeBar1 = new TimeBar();
            this.groupBoxB_MGR = new GroupBoxB();
            this.pClearRight = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pErrorMGRight = new System.Windows.Forms.Panel();
            this.label133 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.lblM3B = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.fbtn_G3D1_Move = new FButton();
            this.slG3D1 = new Slider2();
            this.cb_G3D1_Reverse = new RALRIROCheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tb51 = new RALRIRONumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.tb53 = new RALRIRONumericUpDown();
            this.tb52 = new RALRIRONumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.fbtn_G3D2_Move = new FButton();
            this.slG3D2 = new Slider2();
            this.cb_G3D2_Reverse = new RALRIROCheckBox();
            this.label67 = new System.Windows.Forms.Label();
            this.tb61 = new RALRIRONumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.tb63 = new RALRIRONumericUpDown();
            this.tb62 = new RALRIRONumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBoxB_MGL = new GroupBoxB();
            this.pClearLeft = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pErrorMGLeft = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.lblM2B = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.fbtn_G2D2_Move = new FButton();
            this.slG2D2 = new Slider2();
            this.cb_G2D2_Reverse = new RALRIROCheckBox();
            this.label66 = new System.Windows.Forms.Label();
            this.tb41 = new RALRIRONumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.tb43 = new RALRIRONumericUpDown();
            this.tb42 = new RALRIRONumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.fbtn_G2D1_Move = new FButton();
            this.slG2D1 = new Slider2();
            this.cb_G2D1_Reverse = new RALRIROCheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tb31 = new RALRIRONumericUpDown();
            this.tb33 = new RALRIRONumericUpDown();
            this.tb32 = new RALRIRONumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBoxB_NG = new GroupBoxB();
            this.pClearNose = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pErrorNG = new System.Windows.Forms.Panel();
            this.label132 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.fbtn_G1D2_Move = new FButton();
            this.slG1D2 = new Slider2();
            this.cb_G1D2_Reverse = new RALRIROCheckBox();
            this.label65 = new System.Windows.Forms.Label();
            this.tb21 = new RALRIRONumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.tb23 = new RALRIRONumericUpDown();
            this.tb22 = new RALRIRONumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.fbtn_G1D1_Move = new FButton();
            this.slG1D1 = new Slider2();
            this.cb_G1D1_Reverse = new RALRIROCheckBox();
            this.tb11 = new RALRIRONumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lbl_AllServoClosed = new System.Windows.Forms.Label();
            this.lbl_AllServoOpen = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_AllCycleTime = new System.Windows.Forms.Label();
            this.tb13 = new RALRIRONumericUpDown();
            this.tb12 = new RALRIRONumericUpDown();
            this.lblM1B = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBoxServos = new GroupBoxD();
            this.label112 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.tbServo7 = new TimeBar();
            this.tbServo6 = new TimeBar();
            this.tbServo5 = new TimeBar();
            this.tbServo4 = new TimeBar();
            this.tbServo3 = new TimeBar();
            this.tbServo2 = new TimeBar();
            this.tbServo1 = new TimeBar();
            this.tbServo0 = new TimeBar();
            this.groupBoxB3 = new GroupBoxB();
            this.btnGearActive2 = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnRetract2 = new System.Windows.Forms.Button();
            this.btnExtend2 = new System.Windows.Forms.Button();
            this.groupBoxGear = new GroupBoxB();
            this.label72 = new System.Windows.Forms.Label();
            this.timeBarGear = new TimeBar();
            this.label74 = new System.Windows.Forms.Label();
            this.groupBoxB_RO = new GroupBoxB();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label158 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timeBarRO = new TimeBar();
            this.checkBoxRRev = new RALRIROCheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numericUpDownRUDTNEG = new RALRIRONumericUpDown();
            this.numericUpDownRTrim = new RALRIRONumericUpDown();
            this.numericUpDownRUDTPOS = new RALRIRONumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBoxB_NGO = new GroupBoxB();
            this.label157 = new System.Windows.Forms.Label();
            this.label144 = new System.Windows.Forms.Label();
            this.label135 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timeBarNGO = new TimeBar();
            this.checkBoxNGRev = new RALRIROCheckBox();
            this.numericUpDownNGTrim = new RALRIRONumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownNGTPOS = new RALRIRONumericUpDown();
            this.numericUpDownNGTNEG = new RALRIRONumericUpDown();
            this.groupBoxB_NGI = new GroupBoxB();
            this.label148 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timeBarNGI = new TimeBar();
            this.label33 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label96 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label86 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label80 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.btnGearProfileSave = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.label78 = new System.Windows.Forms.Label();
            this.cmbGearType = new System.Windows.Forms.ComboBox();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.button6 = new System.Windows.Forms.Button();
            this.propertyGrid2 = new System.Windows.Forms.PropertyGrid();
            this.btnWizard = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.cb_Gear1_Active = new RALRIROCheckBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxB4.SuspendLayout();
            this.groupBoxB_GDM.SuspendLayout();
            this.groupBoxB_SFR.SuspendLayout();
            this.groupBoxB2.SuspendLayout();
            this.groupBoxB1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxB_GC.SuspendLayout();
            this.groupBoxB_SI.SuspendLayout();
            this.groupBoxB_SM.SuspendLayout();
            this.groupBoxB_MGR.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBoxB_MGL.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBoxB_NG.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBoxServos.SuspendLayout();
            this.groupBoxB3.SuspendLayout();
            this.groupBoxGear.SuspendLayout();
            this.groupBoxB_RO.SuspendLayout();
            this.groupBoxB_NGO.SuspendLayout();
            this.groupBoxB_NGI.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.flashToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.advancedOptionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1680, 38);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLoadControllerConfig,
            this.miLoadConfigFile,
            this.miSaveConfigFile,
            this.miSaveConfigFileAs,
            this.exitToolStripMenuItem,
            this.toolStripSeparator3,
            this.miGetFilesFromServer,
            this.sendFilesToolStripMenuItem,
            this.copyMyServerIDToClipboardToolStripMenuItem,
            this.serializeConfToolStripMenuItem});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(46, 34);
            this.fileToolStripMenuItem1.Text = "&File";
            // 
            // miLoadControllerConfig
            // 
            this.miLoadControllerConfig.Name = "miLoadControllerConfig";
            this.miLoadControllerConfig.Size = new System.Drawing.Size(302, 26);
            this.miLoadControllerConfig.Text = "Load Config from Controller";
            this.miLoadControllerConfig.Click += new System.EventHandler(this.loadConfigFromControllerClick);
            // 
            // miLoadConfigFile
            // 
            this.miLoadConfigFile.Name = "miLoadConfigFile";
            this.miLoadConfigFile.Size = new System.Drawing.Size(302, 26);
            this.miLoadConfigFile.Text = "Load Config File";
            this.miLoadConfigFile.Click += new System.EventHandler(this.loadConfigFileClick);
            // 
            // miSaveConfigFile
            // 
            this.miSaveConfigFile.Name = "miSaveConfigFile";
            this.miSaveConfigFile.Size = new System.Drawing.Size(302, 26);
            this.miSaveConfigFile.Text = "Save Config file";
            this.miSaveConfigFile.Click += new System.EventHandler(this.saveConfigFileToolStripMenuItem_Click);
            // 
            // miSaveConfigFileAs
            // 
            this.miSaveConfigFileAs.Name = "miSaveConfigFileAs";
            this.miSaveConfigFileAs.Size = new System.Drawing.Size(302, 26);
            this.miSaveConfigFileAs.Text = "Save Config File As";
            this.miSaveConfigFileAs.Click += new System.EventHandler(this.saveConfigFileAsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(302, 26);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(299, 6);
            // 
            // miGetFilesFromServer
            // 
            this.miGetFilesFromServer.Name = "miGetFilesFromServer";
            this.miGetFilesFromServer.Size = new System.Drawing.Size(302, 26);
            this.miGetFilesFromServer.Text = "Get Files From Server";
            this.miGetFilesFromServer.Click += new System.EventHandler(this.getFilesToolStripMenuItem_Click);
            // 
            // sendFilesToolStripMenuItem
            // 
            this.sendFilesToolStripMenuItem.Enabled = false;
            this.sendFilesToolStripMenuItem.Name = "sendFilesToolStripMenuItem";
            this.sendFilesToolStripMenuItem.Size = new System.Drawing.Size(302, 26);
            this.sendFilesToolStripMenuItem.Text = "Send Files To Server";
            this.sendFilesToolStripMenuItem.Click += new System.EventHandler(this.sendFilesToolStripMenuItem_Click);
            // 
            // copyMyServerIDToClipboardToolStripMenuItem
            // 
            this.copyMyServerIDToClipboardToolStripMenuItem.Name = "copyMyServerIDToClipboardToolStripMenuItem";
            this.copyMyServerIDToClipboardToolStripMenuItem.Size = new System.Drawing.Size(302, 26);
            this.copyMyServerIDToClipboardToolStripMenuItem.Text = "Copy my Server ID to Clipboard";
            this.copyMyServerIDToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyMyServerIDToClipboardToolStripMenuItem_Click);
            // 
            // serializeConfToolStripMenuItem
            // 
            this.serializeConfToolStripMenuItem.Name = "serializeConfToolStripMenuItem";
            this.serializeConfToolStripMenuItem.Size = new System.Drawing.Size(302, 26);
            this.serializeConfToolStripMenuItem.Text = "Serialize Conf";
            // 
            // flashToolStripMenuItem
            // 
            this.flashToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.falshToolStripMenuItem});
            this.flashToolStripMenuItem.Name = "flashToolStripMenuItem";
            this.flashToolStripMenuItem.Size = new System.Drawing.Size(56, 34);
            this.flashToolStripMenuItem.Text = "Flash";
            // 
            // falshToolStripMenuItem
            // 
            this.falshToolStripMenuItem.Name = "falshToolStripMenuItem";
            this.falshToolStripMenuItem.Size = new System.Drawing.Size(195, 26);
            this.falshToolStripMenuItem.Text = "Flash Controller";
            this.falshToolStripMenuItem.Click += new System.EventHandler(this.miFlash500);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.setupOverviewToolStripMenuItem,
            this.servoAdjustmentToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(55, 34);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(209, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // setupOverviewToolStripMenuItem
            // 
            this.setupOverviewToolStripMenuItem.Name = "setupOverviewToolStripMenuItem";
            this.setupOverviewToolStripMenuItem.Size = new System.Drawing.Size(209, 26);
            this.setupOverviewToolStripMenuItem.Text = "Setup Overview";
            this.setupOverviewToolStripMenuItem.Click += new System.EventHandler(this.setupOverviewToolStripMenuItem_Click);
            // 
            // servoAdjustmentToolStripMenuItem
            // 
            this.servoAdjustmentToolStripMenuItem.Name = "servoAdjustmentToolStripMenuItem";
            this.servoAdjustmentToolStripMenuItem.Size = new System.Drawing.Size(209, 26);
            this.servoAdjustmentToolStripMenuItem.Text = "Servo Adjustment";
            this.servoAdjustmentToolStripMenuItem.Click += new System.EventHandler(this.servoAdjustmentToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pWMActiveToolStripMenuItem,
            this.pWMDisableToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(68, 24);
            this.debugToolStripMenuItem.Text = "Debug";
            this.debugToolStripMenuItem.Visible = false;
            // 
            // pWMActiveToolStripMenuItem
            // 
            this.pWMActiveToolStripMenuItem.Name = "pWMActiveToolStripMenuItem";
            this.pWMActiveToolStripMenuItem.Size = new System.Drawing.Size(181, 26);
            this.pWMActiveToolStripMenuItem.Text = "PWM Active";
            this.pWMActiveToolStripMenuItem.Click += new System.EventHandler(this.pWMActiveToolStripMenuItem_Click);
            // 
            // pWMDisableToolStripMenuItem
            // 
            this.pWMDisableToolStripMenuItem.Name = "pWMDisableToolStripMenuItem";
            this.pWMDisableToolStripMenuItem.Size = new System.Drawing.Size(181, 26);
            this.pWMDisableToolStripMenuItem.Text = "PWM Disable";
            this.pWMDisableToolStripMenuItem.Click += new System.EventHandler(this.pWMDisableToolStripMenuItem_Click);
            // 
            // advancedOptionsToolStripMenuItem
            // 
            this.advancedOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showServoCycleTimesToolStripMenuItem,
            this.showGearCurrentsToolStripMenuItem,
            this.showGearDelaysCustomSettingsToolStripMenuItem,
            this.showAdditionalGearDoorSettingsToolStripMenuItem,
            this.toolStripSeparator1,
            this.miDownloadControllerConfig,
            this.miSaveControllerConfig,
            this.toolStripSeparator2,
            this.openGearSettingsFolderToolStripMenuItem1,
            this.clearNosegearErrorsToolStripMenuItem,
            this.clearMaingearLeftErrorsToolStripMenuItem,
            this.clearMainGearRightErrorsToolStripMenuItem,
            this.toolStripSeparator4,
            this.extractControllerGearProfilesToolStripMenuItem});
            this.advancedOptionsToolStripMenuItem.Name = "advancedOptionsToolStripMenuItem";
            this.advancedOptionsToolStripMenuItem.Size = new System.Drawing.Size(145, 34);
            this.advancedOptionsToolStripMenuItem.Text = "Advanced Options";
            // 
            // showServoCycleTimesToolStripMenuItem
            // 
            this.showServoCycleTimesToolStripMenuItem.Name = "showServoCycleTimesToolStripMenuItem";
            this.showServoCycleTimesToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.showServoCycleTimesToolStripMenuItem.Text = "Show Servo Cycle Times (Controller Settings)";
            this.showServoCycleTimesToolStripMenuItem.Click += new System.EventHandler(this.showServoCycleTimesToolStripMenuItem_Click);
            this.showServoCycleTimesToolStripMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.showServoCycleTimesToolStripMenuItem_Paint);
            // 
            // showGearCurrentsToolStripMenuItem
            // 
            this.showGearCurrentsToolStripMenuItem.Name = "showGearCurrentsToolStripMenuItem";
            this.showGearCurrentsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.showGearCurrentsToolStripMenuItem.Text = "Show Gear Currents (Controller Settings)";
            this.showGearCurrentsToolStripMenuItem.Click += new System.EventHandler(this.showGearCurrentsToolStripMenuItem_Click);
            this.showGearCurrentsToolStripMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.showGearCurrentsToolStripMenuItem_Paint);
            // 
            // showGearDelaysCustomSettingsToolStripMenuItem
            // 
            this.showGearDelaysCustomSettingsToolStripMenuItem.Name = "showGearDelaysCustomSettingsToolStripMenuItem";
            this.showGearDelaysCustomSettingsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.showGearDelaysCustomSettingsToolStripMenuItem.Text = "Show Gear Delays (Custom Settings)";
            this.showGearDelaysCustomSettingsToolStripMenuItem.Click += new System.EventHandler(this.showGearDelaysCustomSettingsToolStripMenuItem_Click);
            // 
            // showAdditionalGearDoorSettingsToolStripMenuItem
            // 
            this.showAdditionalGearDoorSettingsToolStripMenuItem.Name = "showAdditionalGearDoorSettingsToolStripMenuItem";
            this.showAdditionalGearDoorSettingsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.showAdditionalGearDoorSettingsToolStripMenuItem.Text = "Show Additional Gear Door Settings (Custom Settings)";
            this.showAdditionalGearDoorSettingsToolStripMenuItem.Click += new System.EventHandler(this.showAdditionalGearDoorSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(450, 6);
            // 
            // miDownloadControllerConfig
            // 
            this.miDownloadControllerConfig.Name = "miDownloadControllerConfig";
            this.miDownloadControllerConfig.Size = new System.Drawing.Size(453, 26);
            this.miDownloadControllerConfig.Text = "Download Config To Control Unit";
            this.miDownloadControllerConfig.Click += new System.EventHandler(this.downloadConfigToControlUnitToolStripMenuItem_Click);
            // 
            // miSaveControllerConfig
            // 
            this.miSaveControllerConfig.Name = "miSaveControllerConfig";
            this.miSaveControllerConfig.Size = new System.Drawing.Size(453, 26);
            this.miSaveControllerConfig.Text = "Save Config In Control Unit";
            this.miSaveControllerConfig.Click += new System.EventHandler(this.saveConfigInControlUnitToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(450, 6);
            // 
            // openGearSettingsFolderToolStripMenuItem1
            // 
            this.openGearSettingsFolderToolStripMenuItem1.Name = "openGearSettingsFolderToolStripMenuItem1";
            this.openGearSettingsFolderToolStripMenuItem1.Size = new System.Drawing.Size(453, 26);
            this.openGearSettingsFolderToolStripMenuItem1.Text = "Open Gear Settings Folder";
            this.openGearSettingsFolderToolStripMenuItem1.Click += new System.EventHandler(this.openGearSettingsFolderToolStripMenuItem1_Click);
            // 
            // clearNosegearErrorsToolStripMenuItem
            // 
            this.clearNosegearErrorsToolStripMenuItem.Name = "clearNosegearErrorsToolStripMenuItem";
            this.clearNosegearErrorsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.clearNosegearErrorsToolStripMenuItem.Text = "Clear Nosegear Errors";
            this.clearNosegearErrorsToolStripMenuItem.Click += new System.EventHandler(this.clearNosegearErrorsToolStripMenuItem_Click);
            // 
            // clearMaingearLeftErrorsToolStripMenuItem
            // 
            this.clearMaingearLeftErrorsToolStripMenuItem.Name = "clearMaingearLeftErrorsToolStripMenuItem";
            this.clearMaingearLeftErrorsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.clearMaingearLeftErrorsToolStripMenuItem.Text = "Clear Maingear Left Errors";
            this.clearMaingearLeftErrorsToolStripMenuItem.Click += new System.EventHandler(this.clearMaingearLeftErrorsToolStripMenuItem_Click);
            // 
            // clearMainGearRightErrorsToolStripMenuItem
            // 
            this.clearMainGearRightErrorsToolStripMenuItem.Name = "clearMainGearRightErrorsToolStripMenuItem";
            this.clearMainGearRightErrorsToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.clearMainGearRightErrorsToolStripMenuItem.Text = "Clear MainGear Right Errors";
            this.clearMainGearRightErrorsToolStripMenuItem.Click += new System.EventHandler(this.clearMainGearRightErrorsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(450, 6);
            // 
            // extractControllerGearProfilesToolStripMenuItem
            // 
            this.extractControllerGearProfilesToolStripMenuItem.Name = "extractControllerGearProfilesToolStripMenuItem";
            this.extractControllerGearProfilesToolStripMenuItem.Size = new System.Drawing.Size(453, 26);
            this.extractControllerGearProfilesToolStripMenuItem.Text = "Extract Controller Gear Profiles";
            this.extractControllerGearProfilesToolStripMenuItem.Click += new System.EventHandler(this.ExtractControllerGearProfilesToolStripMenuItem_Click);
            // 
            // tmrUSBDevice
            // 
            this.tmrUSBDevice.Enabled = true;
            this.tmrUSBDevice.Interval = 1000;
            this.tmrUSBDevice.Tick += new System.EventHandler(this.tmrUSBDevice_Tick);
            // 
            // Delete
            // 
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(107, 22);
            this.Delete.Text = "Delete";
            // 
            // tsdDelete
            // 
            this.tsdDelete.Name = "tsdDelete";
            this.tsdDelete.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripStatusLabel11
            // 
            this.toolStripStatusLabel11.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.toolStripStatusLabel11.Name = "toolStripStatusLabel11";
            this.toolStripStatusLabel11.Size = new System.Drawing.Size(124, 17);
            this.toolStripStatusLabel11.Text = "toolStripStatusLabel11";
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl1,
            this.toolStripStatusLabel1,
            this.tsslAction,
            this.toolStripStatusLabel2,
            this.lblmAh,
            this.toolStripStatusLabel7,
            this.tsslStickMode,
            this.toolStripStatusLabel8,
            this.lblStickPos,
            this.toolStripStatusLabel4,
            this.lblGearPos,
            this.toolStripStatusLabel3,
            this.tsslVoltages,
            this.toolStripStatusLabel6,
            this.tsslConfigFile});
            this.statusStrip1.Location = new System.Drawing.Point(0, 1098);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1344, 26);
            this.statusStrip1.TabIndex = 55;
            this.statusStrip1.Text = "statusStrip2";
            // 
            // tssl1
            // 
            this.tssl1.Name = "tssl1";
            this.tssl1.Size = new System.Drawing.Size(54, 20);
            this.tssl1.Text = "Device";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel1.Text = "|";
            // 
            // tsslAction
            // 
            this.tsslAction.Name = "tsslAction";
            this.tsslAction.Size = new System.Drawing.Size(52, 20);
            this.tsslAction.Text = "Action";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel2.Text = "|";
            // 
            // lblmAh
            // 
            this.lblmAh.Name = "lblmAh";
            this.lblmAh.Size = new System.Drawing.Size(77, 20);
            this.lblmAh.Text = "mAh Used";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel7.Text = "|";
            // 
            // tsslStickMode
            // 
            this.tsslStickMode.Name = "tsslStickMode";
            this.tsslStickMode.Size = new System.Drawing.Size(44, 20);
            this.tsslStickMode.Text = "Tx Ch";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel8.Text = "|";
            // 
            // lblStickPos
            // 
            this.lblStickPos.Name = "lblStickPos";
            this.lblStickPos.Size = new System.Drawing.Size(70, 20);
            this.lblStickPos.Text = "Tx Ch Pos";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel4.Text = "|";
            // 
            // lblGearPos
            // 
            this.lblGearPos.Name = "lblGearPos";
            this.lblGearPos.Size = new System.Drawing.Size(58, 20);
            this.lblGearPos.Text = "Tx Gear";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel3.Text = "|";
            // 
            // tsslVoltages
            // 
            this.tsslVoltages.Name = "tsslVoltages";
            this.tsslVoltages.Size = new System.Drawing.Size(66, 20);
            this.tsslVoltages.Text = "Voltages";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(13, 20);
            this.toolStripStatusLabel6.Text = "|";
            // 
            // tsslConfigFile
            // 
            this.tsslConfigFile.Name = "tsslConfigFile";
            this.tsslConfigFile.Size = new System.Drawing.Size(13, 20);
            this.tsslConfigFile.Text = "|";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tmrMonitor
            // 
            this.tmrMonitor.Tick += new System.EventHandler(this.tmrMonitor_Tick);
            // 
            // tmrTimeBarRefresh
            // 
            this.tmrTimeBarRefresh.Enabled = true;
            this.tmrTimeBarRefresh.Interval = offset;
            this.tmrTimeBarRefresh.Tick += new System.EventHandler(this.tmrTimeBarRefresh_Tick);
            // 
            // tmrControlButtons
            // 
            this.tmrControlButtons.Enabled = true;
            this.tmrControlButtons.Interval = 200;
            this.tmrControlButtons.Tick += new System.EventHandler(this.tmrControlButtons_Tick);
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(591, 33);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(167, 143);
            this.panel1.TabIndex = 60;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleName = "CustomSettings";
            this.tabPage2.Controls.Add(this.groupBoxB4);
            this.tabPage2.Controls.Add(this.groupBoxB_GDM);
            this.tabPage2.Controls.Add(this.groupBoxB_SFR);
            this.tabPage2.Controls.Add(this.groupBoxB2);
            this.tabPage2.Controls.Add(this.groupBoxB1);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(1312, 877);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "2";
            this.tabPage2.Text = "Custom Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxB4
            // 
            this.groupBoxB4.BackgroundPanelImage = null;
            this.groupBoxB4.Controls.Add(this.label199);
            this.groupBoxB4.Controls.Add(this.label198);
            this.groupBoxB4.Controls.Add(this.nmGear3DelayD);
            this.groupBoxB4.Controls.Add(this.nmGear2DelayD);
            this.groupBoxB4.Controls.Add(this.nmGear1DelayD);
            this.groupBoxB4.Controls.Add(this.label170);
            this.groupBoxB4.Controls.Add(this.nmGear3Delay);
            this.groupBoxB4.Controls.Add(this.nmGear2Delay);
            this.groupBoxB4.Controls.Add(this.nmGear1Delay);
            this.groupBoxB4.Controls.Add(this.label169);
            this.groupBoxB4.Controls.Add(this.label168);
            this.groupBoxB4.Controls.Add(this.label167);
            this.groupBoxB4.Controls.Add(this.label166);
            this.groupBoxB4.Controls.Add(this.label165);
            this.groupBoxB4.Controls.Add(this.label164);
            this.groupBoxB4.Controls.Add(this.label163);
            this.groupBoxB4.Controls.Add(this.label162);
            this.groupBoxB4.Controls.Add(this.label161);
            this.groupBoxB4.DrawGroupBorder = true;
            this.groupBoxB4.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB4.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB4.GroupPanelShape = GroupBoxB.PanelType.Rounded;
            this.groupBoxB4.Location = new System.Drawing.Point(23, 348);
            this.groupBoxB4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB4.Name = "groupBoxB4";
            this.groupBoxB4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB4.Size = new System.Drawing.Size(725, 279);
            this.groupBoxB4.TabIndex = 80;
            this.groupBoxB4.TabStop = false;
            this.groupBoxB4.Text = "Gear Startup Delays";
            this.groupBoxB4.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB4.TextBorderColor = System.Drawing.Color.Black;
            this.groupBoxB4.Visible = false;
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Location = new System.Drawing.Point(291, 124);
            this.label199.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(66, 16);
            this.label199.TabIndex = 24;
            this.label199.Text = "Extending";
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Location = new System.Drawing.Point(184, 124);
            this.label198.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(68, 16);
            this.label198.TabIndex = 23;
            this.label198.Text = "Retracting";
            // 
            // nmGear3DelayD
            // 
            this.nmGear3DelayD.BackColor = System.Drawing.Color.White;
            this.nmGear3DelayD.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear3DelayD.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear3DelayD.Location = new System.Drawing.Point(295, 209);
            this.nmGear3DelayD.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear3DelayD.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear3DelayD.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear3DelayD.Name = "nmGear3DelayD";
            this.nmGear3DelayD.ReadOnly = false;
            this.nmGear3DelayD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear3DelayD.Size = new System.Drawing.Size(80, 25);
            this.nmGear3DelayD.TabIndex = 22;
            this.nmGear3DelayD.Value = new decimal(new int[] { 8000, 0, 0, 0 });
            // 
            // nmGear2DelayD
            // 
            this.nmGear2DelayD.BackColor = System.Drawing.Color.White;
            this.nmGear2DelayD.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear2DelayD.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear2DelayD.Location = new System.Drawing.Point(295, 177);
            this.nmGear2DelayD.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear2DelayD.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear2DelayD.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear2DelayD.Name = "nmGear2DelayD";
            this.nmGear2DelayD.ReadOnly = false;
            this.nmGear2DelayD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear2DelayD.Size = new System.Drawing.Size(80, 25);
            this.nmGear2DelayD.TabIndex = 21;
            this.nmGear2DelayD.Value = new decimal(new int[] { 4000, 0, 0, 0 });
            // 
            // nmGear1DelayD
            // 
            this.nmGear1DelayD.BackColor = System.Drawing.Color.White;
            this.nmGear1DelayD.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear1DelayD.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear1DelayD.Location = new System.Drawing.Point(295, 144);
            this.nmGear1DelayD.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear1DelayD.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear1DelayD.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear1DelayD.Name = "nmGear1DelayD";
            this.nmGear1DelayD.ReadOnly = false;
            this.nmGear1DelayD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear1DelayD.Size = new System.Drawing.Size(80, 25);
            this.nmGear1DelayD.TabIndex = 20;
            this.nmGear1DelayD.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Location = new System.Drawing.Point(23, 92);
            this.label170.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(376, 16);
            this.label170.TabIndex = 19;
            this.label170.Text = "4. The settings will be updated on the next gear retraction cycle";
            // 
            // nmGear3Delay
            // 
            this.nmGear3Delay.BackColor = System.Drawing.Color.White;
            this.nmGear3Delay.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear3Delay.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear3Delay.Location = new System.Drawing.Point(188, 209);
            this.nmGear3Delay.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear3Delay.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear3Delay.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear3Delay.Name = "nmGear3Delay";
            this.nmGear3Delay.ReadOnly = false;
            this.nmGear3Delay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear3Delay.Size = new System.Drawing.Size(80, 25);
            this.nmGear3Delay.TabIndex = 18;
            this.nmGear3Delay.Value = new decimal(new int[] { 8000, 0, 0, 0 });
            // 
            // nmGear2Delay
            // 
            this.nmGear2Delay.BackColor = System.Drawing.Color.White;
            this.nmGear2Delay.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear2Delay.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear2Delay.Location = new System.Drawing.Point(188, 177);
            this.nmGear2Delay.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear2Delay.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear2Delay.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear2Delay.Name = "nmGear2Delay";
            this.nmGear2Delay.ReadOnly = false;
            this.nmGear2Delay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear2Delay.Size = new System.Drawing.Size(80, 25);
            this.nmGear2Delay.TabIndex = 17;
            this.nmGear2Delay.Value = new decimal(new int[] { 4000, 0, 0, 0 });
            // 
            // nmGear1Delay
            // 
            this.nmGear1Delay.BackColor = System.Drawing.Color.White;
            this.nmGear1Delay.IncBig = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmGear1Delay.IncSmall = new decimal(new int[] { 100, 0, 0, 0 });
            this.nmGear1Delay.Location = new System.Drawing.Point(188, 145);
            this.nmGear1Delay.Margin = new System.Windows.Forms.Padding(1);
            this.nmGear1Delay.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.nmGear1Delay.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmGear1Delay.Name = "nmGear1Delay";
            this.nmGear1Delay.ReadOnly = false;
            this.nmGear1Delay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.nmGear1Delay.Size = new System.Drawing.Size(80, 25);
            this.nmGear1Delay.TabIndex = 16;
            this.nmGear1Delay.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // label169
            // 
            this.label169.AutoSize = true;
            this.label169.Location = new System.Drawing.Point(471, 212);
            this.label169.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(159, 16);
            this.label169.TabIndex = 12;
            this.label169.Text = "Time in ms ( 1s = 1000ms)";
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(471, 181);
            this.label168.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(159, 16);
            this.label168.TabIndex = 11;
            this.label168.Text = "Time in ms ( 1s = 1000ms)";
            // 
            // label167
            // 
            this.label167.AutoSize = true;
            this.label167.Location = new System.Drawing.Point(471, 148);
            this.label167.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(159, 16);
            this.label167.TabIndex = offset;
            this.label167.Text = "Time in ms ( 1s = 1000ms)";
            // 
            // label166
            // 
            this.label166.AutoSize = true;
            this.label166.Location = new System.Drawing.Point(23, 75);
            this.label166.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(405, 16);
            this.label166.TabIndex = 9;
            this.label166.Text = "3. Try to maintain a minimum of 0.4sec or 400ms between each gear";
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(23, 58);
            this.label165.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(214, 16);
            this.label165.TabIndex = 8;
            this.label165.Text = "2. Set the delays of the other 2 gear";
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(23, 42);
            this.label164.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(303, 16);
            this.label164.TabIndex = 7;
            this.label164.Text = "1. Set the delay of the gear that must move first to 0";
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Location = new System.Drawing.Point(23, 148);
            this.label163.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(111, 16);
            this.label163.TabIndex = 6;
            this.label163.Text = "Main Nose Delay";
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(23, 212);
            this.label162.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(109, 16);
            this.label162.TabIndex = 5;
            this.label162.Text = "Main Right Delay";
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Location = new System.Drawing.Point(23, 180);
            this.label161.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(99, 16);
            this.label161.TabIndex = 4;
            this.label161.Text = "Main Left Delay";
            // 
            // groupBoxB_GDM
            // 
            this.groupBoxB_GDM.BackgroundPanelImage = null;
            this.groupBoxB_GDM.Controls.Add(this.label146);
            this.groupBoxB_GDM.Controls.Add(this.label145);
            this.groupBoxB_GDM.Controls.Add(this.label143);
            this.groupBoxB_GDM.Controls.Add(this.label134);
            this.groupBoxB_GDM.Controls.Add(this.rbL2);
            this.groupBoxB_GDM.Controls.Add(this.rbL1);
            this.groupBoxB_GDM.DrawGroupBorder = true;
            this.groupBoxB_GDM.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB_GDM.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB_GDM.GroupPanelShape = GroupBoxB.PanelType.Rounded;
            this.groupBoxB_GDM.Location = new System.Drawing.Point(23, 7);
            this.groupBoxB_GDM.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB_GDM.Name = "groupBoxB_GDM";
            this.groupBoxB_GDM.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB_GDM.Size = new System.Drawing.Size(521, 193);
            this.groupBoxB_GDM.TabIndex = 80;
            this.groupBoxB_GDM.TabStop = false;
            this.groupBoxB_GDM.Text = "Gear Door Movements";
            this.groupBoxB_GDM.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB_GDM.TextBorderColor = System.Drawing.Color.Black;
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(49, 161);
            this.label146.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(146, 16);
            this.label146.TabIndex = 13;
            this.label146.Text = "retracted and stopped )";
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Location = new System.Drawing.Point(39, 145);
            this.label145.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(396, 16);
            this.label145.TabIndex = 12;
            this.label145.Text = "( All the gear doors close at the same time  when the last gear has ";
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(49, 86);
            this.label143.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(238, 16);
            this.label143.TabIndex = offset;
            this.label143.Text = "any of the other gear are still retracting )";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(40, 70);
            this.label134.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(428, 16);
            this.label134.TabIndex = 8;
            this.label134.Text = "( Doors for each gear will close when that gear is retracted, regardless if";
            // 
            // rbL2
            // 
            this.rbL2.AutoSize = true;
            this.rbL2.Checked = true;
            this.rbL2.Location = new System.Drawing.Point(16, 121);
            this.rbL2.Margin = new System.Windows.Forms.Padding(4);
            this.rbL2.Name = "rbL2";
            this.rbL2.Size = new System.Drawing.Size(212, 20);
            this.rbL2.TabIndex = 7;
            this.rbL2.TabStop = true;
            this.rbL2.Text = "Link to completion of sequence";
            this.rbL2.UseVisualStyleBackColor = true;
            this.rbL2.CheckedChanged += new System.EventHandler(this.rbL_CheckedChanged);
            // 
            // rbL1
            // 
            this.rbL1.AutoSize = true;
            this.rbL1.Location = new System.Drawing.Point(17, 49);
            this.rbL1.Margin = new System.Windows.Forms.Padding(4);
            this.rbL1.Name = "rbL1";
            this.rbL1.Size = new System.Drawing.Size(160, 20);
            this.rbL1.TabIndex = 6;
            this.rbL1.Text = "Link to individual gear ";
            this.rbL1.UseVisualStyleBackColor = true;
            this.rbL1.CheckedChanged += new System.EventHandler(this.rbL_CheckedChanged);
            // 
            // groupBoxB_SFR
            // 
            this.groupBoxB_SFR.BackgroundPanelImage = null;
            this.groupBoxB_SFR.Controls.Add(this.label77);
            this.groupBoxB_SFR.Controls.Add(this.rbfr6);
            this.groupBoxB_SFR.Controls.Add(this.rbfr1);
            this.groupBoxB_SFR.Controls.Add(this.rbfr5);
            this.groupBoxB_SFR.Controls.Add(this.rbfr2);
            this.groupBoxB_SFR.Controls.Add(this.rbfr4);
            this.groupBoxB_SFR.Controls.Add(this.rbfr3);
            this.groupBoxB_SFR.DrawGroupBorder = true;
            this.groupBoxB_SFR.GroupBorderColor = System.Drawing.Color.Black;
            this.groupBoxB_SFR.GroupPanelColor = System.Drawing.SystemColors.Control;
            this.groupBoxB_SFR.GroupPanelShape = GroupBoxB.PanelType.Rounded;
            this.groupBoxB_SFR.Location = new System.Drawing.Point(23, 208);
            this.groupBoxB_SFR.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxB_SFR.Name = "groupBoxB_SFR";
            this.groupBoxB_SFR.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxB_SFR.Size = new System.Drawing.Size(521, 133);
            this.groupBoxB_SFR.TabIndex = 79;
            this.groupBoxB_SFR.TabStop = false;
            this.groupBoxB_SFR.Text = "Servo Frame Rate";
            this.groupBoxB_SFR.TextBackColor = System.Drawing.Color.White;
            this.groupBoxB_SFR.TextBorderColor = System.Drawing.Color.Black;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(13, 25);
            this.label77.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(399, 16);
            this.label77.TabIndex = 6;
            this.label77.Text = "Select the Servo Frame Rate - Frame rate will change immediately";
            // 
            // rbfr6
            // 
            this.rbfr6.AutoSize = true;
            this.rbfr6.Checked = true;
            this.rbfr6.Location = new System.Drawing.Point(329, 80);
            this.rbfr6.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr6.Name = "rbfr6";
            this.rbfr6.Size = new System.Drawing.Size(63, 20);
            this.rbfr6.TabIndex = 5;
            this.rbfr6.TabStop = true;
            this.rbfr6.Text = "35 ms";
            this.rbfr6.UseVisualStyleBackColor = true;
            this.rbfr6.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // rbfr1
            // 
            this.rbfr1.AutoSize = true;
            this.rbfr1.Location = new System.Drawing.Point(17, 52);
            this.rbfr1.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr1.Name = "rbfr1";
            this.rbfr1.Size = new System.Drawing.Size(63, 20);
            this.rbfr1.TabIndex = 0;
            this.rbfr1.Text = "12 ms";
            this.rbfr1.UseVisualStyleBackColor = true;
            this.rbfr1.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // rbfr5
            // 
            this.rbfr5.AutoSize = true;
            this.rbfr5.Location = new System.Drawing.Point(329, 52);
            this.rbfr5.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr5.Name = "rbfr5";
            this.rbfr5.Size = new System.Drawing.Size(63, 20);
            this.rbfr5.TabIndex = 4;
            this.rbfr5.Text = "25 ms";
            this.rbfr5.UseVisualStyleBackColor = true;
            this.rbfr5.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // rbfr2
            // 
            this.rbfr2.AutoSize = true;
            this.rbfr2.Location = new System.Drawing.Point(17, 80);
            this.rbfr2.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr2.Name = "rbfr2";
            this.rbfr2.Size = new System.Drawing.Size(63, 20);
            this.rbfr2.TabIndex = 1;
            this.rbfr2.Text = "15 ms";
            this.rbfr2.UseVisualStyleBackColor = true;
            this.rbfr2.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // rbfr4
            // 
            this.rbfr4.AutoSize = true;
            this.rbfr4.Location = new System.Drawing.Point(173, 80);
            this.rbfr4.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr4.Name = "rbfr4";
            this.rbfr4.Size = new System.Drawing.Size(63, 20);
            this.rbfr4.TabIndex = 3;
            this.rbfr4.Text = "21 ms";
            this.rbfr4.UseVisualStyleBackColor = true;
            this.rbfr4.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // rbfr3
            // 
            this.rbfr3.AutoSize = true;
            this.rbfr3.Location = new System.Drawing.Point(173, 52);
            this.rbfr3.Margin = new System.Windows.Forms.Padding(4);
            this.rbfr3.Name = "rbfr3";
            this.rbfr3.Size = new System.Drawing.Size(63, 20);
            this.rbfr3.TabIndex = 2;
            this.rbfr3.Text = "18 ms";
            this.rbfr3.UseVisualStyleBackColor = true;
            this.rbfr3.CheckedChanged += new System.EventHandler(this.rbfr_CheckedChanged);
            // 
            // groupBoxB2
            // 
            this.groupBoxB2.BackgroundPanelImage = null;
            this.groupBoxB2.Controls.Add(this.label156);
            this.groupBoxB2.Controls.Add(this.label147);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }


    }




}
