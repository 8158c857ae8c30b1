/*
 * Builds and wires the main window for configuring a connected controller over USB. The
 * constructor lays out controls, creates the USB, config and helper objects, and writes default
 * profile files. It then attaches USB and control events to shared handlers, sets colour bands on
 * the slider bars, and hides two debug tabs. It also reads or creates a GUID file and compares the
 * web version with the running assembly. all_blocked starts true and stays set until
 * Form1_HWSWDetailsReceivedEvent1 accepts the reported hardware and firmware; that acceptance is
 * also what sets UsbCommsAllowed. USB callback strings go to usbdl, and battery voltage goes to
 * the status bar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RALRIRO
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Four sequence-state codes, 1 to 4. They are plain public fields, not constants, so any code
    /// holding the form can change them.
    /// </summary>
    public byte SEQ_GOING_UP = 1;
    public byte SEQ_GOING_DOWN = 2;
    public byte SEQ_UP = 3;
    public byte SEQ_DOWN = 4;
    /// <summary>
    /// The constructor places groupBoxB_SM and groupBoxB_SI at this same point (17, 342), so the
    /// two boxes occupy one spot on the form.
    /// </summary>
    public int GB_LOC_X = 17;
    public int GB_LOC_Y = 342;
    public int GB_SZ_Y = 185;
    
    public bool bShowTips = true;
    public bool bShowEpAdjustments = true;
    public bool bAllowComboBoxChanges = true;
    public bool bInterfaceActive = true;

    public bool bProgramDebug = true;

    public bool allow_downloads = true;
    public bool flipui = true;
    public bool warning_retract_for_the_first_time = true;
    public bool lbdebug = true;

    /// <summary>
    /// The slider position starts at SLIDER_OPEN; this initialiser needs SLIDER_OPEN to be static
    /// or const, because field initialisers cannot read instance members.
    /// </summary>
    public int iSliderPos = SLIDER_OPEN;
    public string action_text = "";
    public string keypresses = "";
    public string panel2text = "";
    public string panel6text = "";
    public int endpoint_servo_number = -1;
    /// <summary>
    /// Starts at 0x0A, which equals none of the SEQ_ codes 1 to 4.
    /// </summary>
    public byte SeqPosPrev = 0x0A;

    /// <summary>
    /// These four hide flags start true, but the constructor sets all of them false before it calls
    /// ShowCycleTimes, ShowCurrents, ShowGearDoorSettings and ShowGearDelays.
    /// </summary>
    public bool hidecycletimes = true;
    public bool hidecurrents = true;
    public bool hidedoorsettings = true;
    public bool hidegeardelays = true;
    public bool allow_events = true;

    public bool servo_settings_changed_first_time = true;

    public string ftp_sep = "&";

    public double pcb_mAh_draw = 45;

    /// <summary>
    /// The arguments are alpha, red, green, blue, and leading zeros such as 058 are plain decimal
    /// 58 in C#. GD1 is the same green as GD2 but more transparent (alpha 150 against 240). GD2 and
    /// GD4 are identical. GD3 has a different red and green.
    /// </summary>
    Color GD1Color =    Color.FromArgb(150,  130, 201, 058);
    Color GD2Color =    Color.FromArgb(240, 130, 201, 058);
    Color GD4Color =    Color.FromArgb(240, 130, 201, 058);
    Color GD3Color =    Color.FromArgb(240, 234, 26,  058);
    Color GearColor =   Color.FromArgb(255, 171,165, 165);
    Color ColorGreenHighlight = Color.FromArgb(255, 79, 182, 77);



    // Form1 constructor
    public Form1()
    {
      // starts GUI
      InitializeComponent();

      // The tab control height is fixed in code after InitializeComponent, so this value replaces
      // any height set in the designer.
      tabControl1.Height = 556;
      groupBoxB_SM.Location = new Point(GB_LOC_X, GB_LOC_Y);
      groupBoxB_SI.Location = new Point(GB_LOC_X, GB_LOC_Y);
      // Each profile folder path is built by string concatenation with a trailing backslash. File
      // names appended later therefore need no separator of their own.
      ControllerConfigDirectory = Application.StartupPath + @"\Controller Profiles\";
      GearConfigDirectory = Application.StartupPath + @"\Gear Profiles\";
      // inits USB and config objects
      usb = new USB();
      // conf must exist before the two SaveDefault calls, which write default controller and gear
      // files into the folders built above.
      conf = new ConfigDL5XX();
      helpFunctions = new HelpFunctions();
      conf.SaveDefaultConfigFile(ControllerConfigDirectory);
conf.SaveDefaultGearSettingsFile(GearConfigDirectory);
      // sets label text to default
      conf.config_file_name = "";
      gearfilename="";
      

      // Disable updates, as they cause issues when changing servo settings
      // normally by loading config file from controller.
      all_blocked = true;

      // The hide flags are cleared here, before the Show calls below run, so those calls start
      // from the not-hidden state.
      hidecurrents = false;
      hidecycletimes = false;
      hidegeardelays = false;
      hidedoorsettings = false;

      UIActiveServoBoxes(false);
      ShowCycleTimes();
      ShowCurrents();
      ShowGearDoorSettings();
      ShowGearDelays();
      

      // ui_init is raised only while the dropdowns are filled and set to index 1. The comboBox
      // SelectedIndexChanged handlers are attached further down, so these three index changes do
      // not reach comboBox_SelectedIndexChanged.
      ui_init = true;
      PopulateGearTypeDropDowns();
      comboBox1.SelectedIndex = 1;
      comboBox2.SelectedIndex = 1;
      comboBox3.SelectedIndex = 1;
      ui_init = false;
      tsslConfigFile.BackColor = GD1Color;

      // initialise gear info structure
      cc_gear = new gear_current_info[3];
      // Three entries, indices 0 to 2; each must be created, because a new array of a class type
      // holds only nulls.
      cc_gear[0] = new gear_current_info();
      cc_gear[1] = new gear_current_info();
      cc_gear[2] = new gear_current_info();

      // indicate not doing anything
      config_file_loading = false;

     // The file-version limits run from 1.0 up to 20.0, and the current file version is set to
     // 1.0.
     filesaved = DateTime.Now;
      fileversion_max_major = 20;
      fileversion_max_minor = 0;
      fileversion_min_major = 1;
      fileversion_min_minor = 0;
      fileversion_major = 1;
      fileversion_minor = 0;


    

      // set the colours
      
      GearActiveButtonBody();

      label3.BackColor = GD1Color;
      label4.BackColor = GD2Color;

     label41.BackColor = GearColor;

      // The status text handler is called directly, with null sender and args, to show the
      // disconnected state before any USB event arrives.
      TSSL1Changed(null, null, "Device : Not Connected");
      // adds handlers to USB events in order to get current state
      // of remote
      
      usb.DeviceInsertEvent += new USB.DeviceInsert(usb_DeviceInsertEvent);
      usb.DeviceRemoveEvent += new USB.DeviceRemove(usb_DeviceRemoveEvent);
      usb.MotorDetailsReceivedEvent += new USB.MotorDetailsReceived(usb_MotorDetailsReceivedEvent);
      usb.SteeringServoSettingsEvent += new USB.SteeringServoSettingsReceived(Usb_SteeringServoSettingsEvent);
      usb.CustomSettingsReceivedEvent += new USB.CustomSettingsReceived(Usb_CustomSettingsReceivedEvent);
      usb.ServoSeqReceivedEvent += new USB.ServoSeqReceived(Usb_ServoSeqReceivedEvent);
      usb.MotorParamsReceivedEvent += new USB.MotorParamsReceived(Usb_MotorParamsReceivedEvent);
      usb.DeviceTypeEvent += new USB.DeviceType(Usb_DeviceTypeEvent);
      HWSWDetailsReceivedEvent += new HWSWDetailsReceived(Form1_HWSWDetailsReceivedEvent1);
      usb.FunctionCallbackEvent += new USB.FunctionCallback(Usb_FunctionCallbackEvent);
      ServoEndpointEvent += new ServoEndpoint(Form1_ServoEndpointEvent);
      Form1UpdateEvent += new Form1Update(Form1_Form1UpdateEvent);
      timeBar1.ScrollingEvent += new TimeBar.Scrolling(timeBar1_ScrollingEvent);
      CustomSettingsUpdateEvent += new CustomSettingsUpdate(Form1_CustomSettingsUpdateEvent);

      // add event handlers for labels to click events
      // labels can't handle click events, so create pseudo events by using mouse enter/leave
      // to present an appropriate image
      // this handler finds clicked label and passes it to other
      // click event handler
      // labels above servos
      fbtn_G1D1_Move.MouseEnter += new System.EventHandler(MoveLabel_MouseEnter);
      fbtn_G1D1_Move.MouseLeave += new System.EventHandler(MoveLabel_MouseLeave);
      fbtn_G1D2_Move.MouseEnter += new EventHandler(MoveLabel_MouseEnter);
      fbtn_G1D2_Move.MouseLeave += new EventHandler(MoveLabel_MouseLeave);
      fbtn_G2D1_Move.MouseEnter += new EventHandler(MoveLabel_MouseEnter);
      fbtn_G2D1_Move.MouseLeave += new EventHandler(MoveLabel_MouseLeave);
      fbtn_G2D2_Move.MouseEnter += new EventHandler(MoveLabel_MouseEnter);
      fbtn_G2D2_Move.MouseLeave += new EventHandler(MoveLabel_MouseLeave);
      fbtn_G3D1_Move.MouseEnter += new EventHandler(MoveLabel_MouseEnter);
      fbtn_G3D1_Move.MouseLeave += new EventHandler(MoveLabel_MouseLeave);
      fbtn_G3D2_Move.MouseEnter += new EventHandler(MoveLabel_MouseEnter);
      fbtn_G3D2_Move.MouseLeave += new EventHandler(MoveLabel_MouseLeave);

      //Event handlers for sliders
      slG1D1.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);
      slG1D2.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);
      slG2D1.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);
      slG2D2.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);
      slG3D1.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);
      slG3D2.ValueChangedEvent += new Slider2.ValueChangedEventHandler(slidersValueChangedEvent);

      fbtn_G1D1_Move.Click += new EventHandler(MoveLabel_Click);
      fbtn_G1D2_Move.Click += new EventHandler(MoveLabel_Click);
      fbtn_G2D1_Move.Click += new EventHandler(MoveLabel_Click);
      fbtn_G2D2_Move.Click += new EventHandler(MoveLabel_Click);
      fbtn_G3D1_Move.Click += new EventHandler(MoveLabel_Click);
      fbtn_G3D2_Move.Click += new EventHandler(MoveLabel_Click);

      // events for gear strategy position fine adjustments
      tb11.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb12.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb13.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb21.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb22.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb23.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb31.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb32.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb33.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb41.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb42.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb43.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb51.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb52.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb53.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb61.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb62.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);
      tb63.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.ServoValuesChanged);

      // event for changing combobox
      comboBox1.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
      comboBox2.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
      comboBox3.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);

      // events handlers for clicking on faked checkboxes
      // following section adds handlers for faked checkbox fbuttons
      cbsr1a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr1b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr2b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr2a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr4b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr4a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr3b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr3a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr6b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr6a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr5b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbsr5a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse6b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse6a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse5b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse5a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse4b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse4a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse3b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse3a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse2b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse2a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse1b.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cbse1a.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);

      // events associated with clicking on reverse checkboxes
      cb_G1D1_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cb_G1D2_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cb_G2D1_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cb_G2D2_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cb_G3D1_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      cb_G3D2_Reverse.CheckedChanged += new RALRIROCheckBox.CheckChanged(cbGearActions);
      // The captions follow a fixed pattern: each "a" box reads Open, each "b" box reads Closed,
      // and the six servo reverse boxes read Reverse.
      cbsr1a.Text = "Open";
      cbsr2a.Text = "Open";
      cbsr3a.Text = "Open";
      cbsr4a.Text = "Open";
      cbsr5a.Text = "Open";
      cbsr6a.Text = "Open";
      cbse1a.Text = "Open";
      cbse2a.Text = "Open";
      cbse3a.Text = "Open";
      cbse4a.Text = "Open";
      cbse5a.Text = "Open";
      cbse6a.Text = "Open";
      cbsr1b.Text = "Closed";
      cbsr2b.Text = "Closed";
      cbsr3b.Text = "Closed";
      cbsr4b.Text = "Closed";
      cbsr5b.Text = "Closed";
      cbsr6b.Text = "Closed";
      cbse1b.Text = "Closed";
      cbse2b.Text = "Closed";
      cbse3b.Text = "Closed";
      cbse4b.Text = "Closed";
      cbse5b.Text = "Closed";
      cbse6b.Text = "Closed";
      cb_G1D1_Reverse.Text = "Reverse";
      cb_G1D2_Reverse.Text = "Reverse";
      cb_G2D1_Reverse.Text = "Reverse";
      cb_G2D2_Reverse.Text = "Reverse";
      cb_G3D1_Reverse.Text = "Reverse";
      cb_G3D2_Reverse.Text = "Reverse";
      // add event handler for steering servo settings
      checkBoxNGRev.CheckedChanged += new RALRIROCheckBox.CheckChanged(this.checkBoxSteering_CheckedChanged);
      checkBoxRRev.CheckedChanged += new RALRIROCheckBox.CheckChanged(this.checkBoxSteering_CheckedChanged);

      // The six steering trim and travel boxes share one value-changed handler, and the two
      // reverse checkboxes above share one checked handler.
      numericUpDownNGTrim.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);
      numericUpDownNGTPOS.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);
      numericUpDownNGTNEG.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);
      numericUpDownRTrim.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);
      numericUpDownRUDTPOS.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);
      numericUpDownRUDTNEG.ValueChanged += new RALRIRONumericUpDown.ValueChangedEvent(this.checkBoxSteering_ValueChanged);

      BatVoltageEvent += new BatVoltage(Form1_BatVoltageEvent);



      // timeBar1 starts disabled even though its scrolling handler is already attached.
      timeBar1.Enabled = false;
      // changing colour of various group boxes
      groupBoxGear.TextBackColor = GD1Color;
      // Every group box title gets the semi-transparent GD1 green.
      groupBoxB_MGL.TextBackColor = GD1Color; groupBoxB_MGR.TextBackColor = GD1Color;
      groupBoxB_NG.TextBackColor = GD1Color; groupBoxB_SI.TextBackColor = GD1Color;
      groupBoxB_SM.TextBackColor = GD1Color; groupBoxB_SFR.TextBackColor = GD1Color;
      groupBoxB_GDM.TextBackColor = GD1Color; groupBoxB_GC.TextBackColor = GD1Color;
      groupBoxB_NGI.TextBackColor = GD1Color; groupBoxB_NGO.TextBackColor = GD1Color;
      groupBoxB_RO.TextBackColor = GD1Color; groupBoxB1.TextBackColor = GD1Color;
      groupBoxB2.TextBackColor = GD1Color; groupBoxB3.TextBackColor = GD1Color;
      groupBoxB4.TextBackColor = GD1Color; groupBoxServos.TextBackColor = GD1Color;
     

      SetGB_ServoInfo(false);
      SetGB_SeqInfo(true);

      // font1 is taken from a move label's font, and font2 is a bold copy built from it, giving a
      // normal and a bold variant of the same face.
      font1 = fbtn_G1D1_Move.Font;
      font2 = new Font(font1, FontStyle.Bold);
      this.Cursor = Cursors.Default;

      // Each servo bar spans -150 to 150. The four bands give GD2Color to -150..-100 and 100..150
      // and GD1Color to -100..-5 and 5..100, leaving -5..5 with no band. For example, a value of
      // 120 falls in the outer GD2 band.
      tbServo0.Max = 150;
      tbServo0.Min = -150;

      tbServo0.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo0.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo0.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo0.AddSwitchPoint(100, 150, GD2Color, true);

      tbServo1.Max = 150;
      tbServo1.Min = -150;

      tbServo1.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo1.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo1.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo1.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo2.Max = 150;
      tbServo2.Min = -150;

      tbServo2.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo2.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo2.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo2.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo3.Max = 150;
      tbServo3.Min = -150;

      tbServo3.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo3.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo3.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo3.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo4.Max = 150;
      tbServo4.Min = -150;

      tbServo4.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo4.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo4.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo4.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo5.Max = 150;
      tbServo5.Min = -150;

      tbServo5.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo5.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo5.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo5.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo6.Max = 150;
      tbServo6.Min = -150;

      tbServo6.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo6.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo6.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo6.AddSwitchPoint(100, 150, GD2Color, true);
      tbServo7.Max = 150;
      tbServo7.Min = -150;

      tbServo7.AddSwitchPoint(-150, -100, GD2Color, true);
      tbServo7.AddSwitchPoint(-100, -5, GD1Color, true);
      tbServo7.AddSwitchPoint(5, 100, GD1Color, true);
      tbServo7.AddSwitchPoint(100, 150, GD2Color, true);
      // timeBarGear also spans -150 to 150, but its bands cover only -100 to 100. The narrow GD3
      // bands at -41..-39 and 39..41 stand out around ±40 between the GD2 and GD1 bands.
      timeBarGear.ShowPercentage = false;
      timeBarGear.Min = -150;
      timeBarGear.Max = 150;

      timeBarGear.AddSwitchPoint(-100, -41, GD2Color, true);
      timeBarGear.AddSwitchPoint(-41, -39, GD3Color, true);
      timeBarGear.AddSwitchPoint(-39, -5, GD1Color, true);
      timeBarGear.AddSwitchPoint(5, 39, GD1Color, true);
      timeBarGear.AddSwitchPoint(39, 41, GD3Color, true);
      timeBarGear.AddSwitchPoint(41, 100, GD2Color, true);



      // Only timeBarNGI gets Min and Max here. timeBarNGO and timeBarRO get the same four bands
      // with whatever range they already hold.
      timeBarNGI.Max = 150;
      timeBarNGI.Min = -150;

      timeBarNGI.AddSwitchPoint(-150, -100, GD2Color, true);
      timeBarNGI.AddSwitchPoint(-100, -5, GD1Color, true);
      timeBarNGI.AddSwitchPoint(5, 100, GD1Color, true);
      timeBarNGI.AddSwitchPoint(100, 150, GD2Color, true);

      timeBarNGO.AddSwitchPoint(-150, -100, GD2Color, true);
      timeBarNGO.AddSwitchPoint(-100, -5, GD1Color, true);
      timeBarNGO.AddSwitchPoint(5, 100, GD1Color, true);
      timeBarNGO.AddSwitchPoint(100, 150, GD2Color, true);

      timeBarRO.AddSwitchPoint(-150, -100, GD2Color, true);
      timeBarRO.AddSwitchPoint(-100, -5, GD1Color, true);
      timeBarRO.AddSwitchPoint(5, 100, GD1Color, true);
      timeBarRO.AddSwitchPoint(100, 150, GD2Color, true);


      // Both buffers are 3 rows by 50 bytes.
      state_buffer = new byte[3, 50];
      state_counter_buffer = new byte[3, 50];

      // Both pages are saved before removal. RemoveAt(4) shifts every later page down by one, so
      // the page first at index 6 is then at index 5, and RemoveAt(5) removes debugpage2. This
      // needs at least seven tabs when it runs.
      debugpage = tabControl1.TabPages[4];
      debugpage2 = tabControl1.TabPages[6];
      tabControl1.TabPages.RemoveAt(4);
      tabControl1.TabPages.RemoveAt(5);


      int new_ver = 0;
      int cur_ver = 0;
      // Checks to see if the software is the current version
      if (System.IO.File.Exists(Application.StartupPath + @"\guid.txt"))
        {
            guid = System.IO.File.ReadAllText(Application.StartupPath + @"\guid.txt");
      }
        else
      {
            // no guid exists, generate one!
            Guid g;
            g = Guid.NewGuid();
            string guid2 = g.ToString();
            guid = guid2;
            System.IO.File.WriteAllText(Application.StartupPath + @"\guid.txt", guid2);
      }

      // The web version string and the assembly version are both reduced by ParseVersion to
      // integers, so one numeric comparison decides whether a newer release exists. The web lookup
      // runs inside the constructor, before the window is shown.
      new_ver = helpFunctions.ParseVersion(helpFunctions.GetWebVersion());
      cur_ver = helpFunctions.ParseVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

      if (new_ver > cur_ver)
      {
        // MessageBox.Show blocks until the user closes it. Showing it on a new thread lets the
        // constructor carry on.
        Thread trd = new Thread(delegate ()
      {
        MessageBox.Show("There is a newer version of the software available", "New Software Available", MessageBoxButtons.OK);
      });
        trd.Start();
      }

        // The interface is filled from conf only after all handlers and bar ranges are in place.
        ConfigToUserInterface();
            // Only the open button starts flashing. The close button and the six move labels get
            // the same colour, period and step but have Flashing set to false. The colour matches
            // GD1Color's values.
            fButton_open.cUpper = Color.FromArgb(150, 130, 201, 058);
            fButton_open.FlashPeriod = 100;
            fButton_open.FlashStep = 50;
            fButton_open.Flashing = true;


            fButton_close.cUpper = Color.FromArgb(150, 130, 201, 058);
            fButton_close.FlashPeriod = 100;
            fButton_close.FlashStep = 50;
            fButton_close.Flashing = false;

            fbtn_G1D1_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G1D1_Move.FlashPeriod = 100;
            fbtn_G1D1_Move.FlashStep = 50;
            fbtn_G1D1_Move.Flashing = false;


            fbtn_G1D2_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G1D2_Move.FlashPeriod = 100;
            fbtn_G1D2_Move.FlashStep = 50;
            fbtn_G1D2_Move.Flashing = false;


            fbtn_G2D1_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G2D1_Move.FlashPeriod = 100;
            fbtn_G2D1_Move.FlashStep = 50;
            fbtn_G2D1_Move.Flashing = false;


            fbtn_G2D2_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G2D2_Move.FlashPeriod = 100;
            fbtn_G2D2_Move.FlashStep = 50;
            fbtn_G2D2_Move.Flashing = false;


            fbtn_G3D1_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G3D1_Move.FlashPeriod = 100;
            fbtn_G3D1_Move.FlashStep = 50;
            fbtn_G3D1_Move.Flashing = false;
           
            fbtn_G3D2_Move.cUpper = Color.FromArgb(150, 130, 201, 058);
            fbtn_G3D2_Move.FlashPeriod = 100;
            fbtn_G3D2_Move.FlashStep = 50;
            fbtn_G3D2_Move.Flashing = false;

          
            // usbdl collects the strings passed to Usb_FunctionCallbackEvent.
            usbdl = new USBDebugList();
    }

      /// <summary>
      /// //////////////USB Callback////////////////
      /// </summary>
      
    private void Usb_FunctionCallbackEvent(object sender, USB.FunctionCallbackEventArg e)
    {
       // Each USB callback string is added to the debug list as it arrives.
       usbdl.AddItem(e.s);
    }


    private void Form1_BatVoltageEvent(object sender, BVEventArgs e)
    {
      // The voltage is formatted to two decimals, so a reading of 7.4 shows as "RX: 7.40V".
      tsslVoltages.Text = "RX: " + e.bv.ToString("0.00") + "V";
    }



    /// <summary>
    /// Decides from the reported hardware type, hardware version and firmware version whether this
    /// program may talk to the controller. Only an accepted combination sets the current limits,
    /// sets UsbCommsAllowed, clears all_blocked, loads the board picture and records cur_minor. Any
    /// other combination shows a message and leaves cur_minor at 0. The two checks after the switch
    /// use cur_minor to set the servo box visibility and the newer-firmware notice.
    /// </summary>
    private void Form1_HWSWDetailsReceivedEvent1(object sender, EventArgs e)
    {

      // All six values come from conf, so they must already hold the details the controller
      // reported when this handler runs.
      int hw_type = conf.HWType;
      int sw_major = 0;
      int sw_minor = 0;
      int hw_major = 0;
      int hw_minor = 0;
      // Every board type requires firmware 6.31 here. LAST_MINOR, 32, is the newest minor version
      // this program knows about.
      const int DL500_REQUIRED_SW_MAJOR = 6;
      const int DL500_REQUIRED_SW_MINOR = 31;
      const int DL600_REQUIRED_SW_MAJOR = 6;
      const int DL600_REQUIRED_SW_MINOR = 31;
      const int LAST_MINOR = 32;


      sw_major = conf.SWMajor;
      sw_minor = conf.SWMinor;
      hw_major = conf.HWMajor;
      hw_minor = conf.HWMinor;
      int cur_minor = 0;


      // Each case follows the same rule: the software major must equal 6 exactly, and the minor
      // must be at least 31. For example, 6.30 gets SoftwareMessage, 6.31 is accepted, and 7.0
      // gets SoftwareMessage because the major differs. A hardware version the case does not list
      // gets the "not supported" box.
      switch (hw_type)
      {
        case 1:    // DL500
                   // if correct HW version
            if (hw_major == 5 && hw_minor == 1)
            {
              // if correct major software version
              if (sw_major == DL500_REQUIRED_SW_MAJOR)
              {
                // if correct minor software version, then enable comms and continue
                if (sw_minor < DL500_REQUIRED_SW_MINOR)
                {
                  SoftwareMessage("DL500", hw_major, hw_minor, sw_major, sw_minor, DL500_REQUIRED_SW_MAJOR, DL500_REQUIRED_SW_MINOR);                 

                }
                else
                  {
                    // The accepted branch sets current limits of 0.1 to 4.0 as decimals. It sets
                    // UsbCommsAllowed and clears all_blocked, which the constructor set true.
                    conf.CL_Limit_low = 0.1m;
                    conf.CL_Limit_High = 4.0m;
                    UsbCommsAllowed = true;
                    all_blocked = false;
                    pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl500.png"));
                    cur_minor = sw_minor;
                  }
              }
              else
              {
                SoftwareMessage("DL500", hw_major, hw_minor, sw_major, sw_minor, DL500_REQUIRED_SW_MAJOR, DL500_REQUIRED_SW_MINOR);
                
              }
            }
            else
            {
              MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
            } // else not 5.1 hardware
            break;
        // Type 2 runs the same checks as type 1, including the DL500 name in its messages and the
        // dl500.png picture.
        case 2:    // DL550
                   // If correct HW version
          if ((hw_major == 5) && (hw_minor == 1))
            {
              // if correct software major version
              if (sw_major == DL500_REQUIRED_SW_MAJOR)
              {
                // if correct minor software version, then enable comms and continue
                if (sw_minor < DL500_REQUIRED_SW_MINOR)
                {
                  SoftwareMessage("DL500", hw_major, hw_minor, sw_major, sw_minor, DL500_REQUIRED_SW_MAJOR, DL500_REQUIRED_SW_MINOR);
                }
                else
                  {
                    conf.CL_Limit_low = 0.1m;
                    conf.CL_Limit_High = 4.0m;
                    UsbCommsAllowed = true;
                    all_blocked = false;
                    pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl500.png"));
                    cur_minor = sw_minor;
                  }

              }
              else
              {
                SoftwareMessage("DL500", hw_major, hw_minor, sw_major, sw_minor, DL500_REQUIRED_SW_MAJOR, DL500_REQUIRED_SW_MINOR);
              }
            }
            else
            {
              MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
              
            } // else not 5.1 hardware
            break;
      // Type 3 accepts two hardware versions, 5.1 and 6.1, and applies the same firmware rule to
      // both.
      case 3:  // DL600
               // If correct HW version
          if ((hw_major == 5 && hw_minor == 1) || (hw_major == 6 && hw_minor ==1))
            {
              // if correct software major version
              if (sw_major == DL600_REQUIRED_SW_MAJOR)
              {
                // if correct minor software version, then enable comms and continue
                if (sw_minor < DL600_REQUIRED_SW_MINOR)
                {
                  SoftwareMessage("DL600", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
                }
                else
                  {
                    conf.CL_Limit_low = 0.1m;
                    conf.CL_Limit_High = 4.0m;
                    UsbCommsAllowed = true;
                    all_blocked = false;
                    pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl600.png"));
                    cur_minor = sw_minor;
                  }

              }
              else
              {
                SoftwareMessage("DL600", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
              }
            }
            else
            {
              MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
            } // else not supported hardware
            break;
        // Type 4 splits by hardware version. A 5.5 board is named DL550 and shows dl550.png, while
        // a 6.5 board is named DL650 and shows dl650.png.
        case 4:  // DL650 or DL550 RC5
                 // If correct HW version
            if ((hw_major == 5) && (hw_minor == 5))   // DL550 5.5
            {
              // if correct software major version
              if (sw_major == DL600_REQUIRED_SW_MAJOR)
              {
                // if correct minor software version, then enable comms and continue
                if (sw_minor < DL600_REQUIRED_SW_MINOR)
                {
                  SoftwareMessage("DL550", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
                }
                else
                {
                  conf.CL_Limit_low = 0.1m;
                  conf.CL_Limit_High = 4.0m;
                  UsbCommsAllowed = true;
                  all_blocked = false;
                  pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl550.png"));
                  cur_minor = sw_minor;
                }
              }
              else
              {
                SoftwareMessage("DL550", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
              }
            }
            else if ((hw_major == 6) && (hw_minor == 5)) // DL650 6.5
            {
              // if correct software major version
              if (sw_major == DL600_REQUIRED_SW_MAJOR)
              {
                // if correct minor software version, then enable comms and continue
                if (sw_minor < DL600_REQUIRED_SW_MINOR)
                {
                  SoftwareMessage("DL650", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
                }
                else
                {
                  conf.CL_Limit_low = 0.1m;
                  conf.CL_Limit_High = 4.0m;
                  UsbCommsAllowed = true;
                  all_blocked = false;
                  pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl650.png"));
                  cur_minor = sw_minor;
                }

              }  // if correct software major version
              else
              {
                SoftwareMessage("DL650", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
              }  // else not correct software major version
            } // else DL650 6.5
            else
            {
              MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
            } // else not supported hardware
            break;
      // Type 5 accepts only hardware 7.0 and shows the dl650.png picture.
      case 5:  // DL660
        if ((hw_major == 7) && (hw_minor == 0))
        {
          // if correct software major version
          if (sw_major == DL600_REQUIRED_SW_MAJOR)
          {
            // if correct minor software version, then enable comms and continue
            if (sw_minor < DL600_REQUIRED_SW_MINOR)
            {
              SoftwareMessage("DL660", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
            }
            else
            {
              conf.CL_Limit_low = 0.1m;
              conf.CL_Limit_High = 4.0m;
              UsbCommsAllowed = true;
              all_blocked = false;
              pictureBox1.BackgroundImage = Image.FromFile(Path.Combine(Application.StartupPath, "images", "dl650.png"));
              cur_minor = sw_minor;
            }

          }  // if correct software major version
          else
          {
            SoftwareMessage("DL660", hw_major, hw_minor, sw_major, sw_minor, DL600_REQUIRED_SW_MAJOR, DL600_REQUIRED_SW_MINOR);
          }  // else not correct software major version
        } // if DL660 7.0
        else
        {
          MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
        } // else not supported hardware
        break;
      // Any type code outside 1 to 5 is reported as unsupported, and comms are not enabled by this
      // call.
      default:
        MessageBox.Show("Your controller is not supported ", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
        break;
    }

      // The servo group is shown only for minor 32 or above. A rejected controller leaves
      // cur_minor at 0, so it is hidden then too. For example, 6.31 hides it and 6.32 shows it.
      if(cur_minor <= 31)
      {
        groupBoxServos.Visible = false;
      }
      else
      {
        groupBoxServos.Visible = true;
      }

      // The notice fires when an accepted controller runs a minor below 32, for example 6.31. The
      // UsbCommsAllowed test keeps the notice off whenever that flag is false.
      if (LAST_MINOR > cur_minor && UsbCommsAllowed == true)
      { MessageBox.Show("Your controller version is supported, but there is a NEWER version available!\n\rThe new version is supported in this program and has some new features.\n\rYou can update your controller through the Flash program provided.", "Information",
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
      }




  } // Form1_HWSWDetailsReceivedEvent1

  }
}
