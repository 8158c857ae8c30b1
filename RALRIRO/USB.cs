/*
 * Drives a USB HID controller for servos, motors and gear doors. FindDevice enumerates five
 * product IDs under one vendor ID. It opens the first match in a fixed priority order, stores it
 * in HidDevice, then raises DeviceInsertEvent and DeviceTypeEvent. Every command method builds a
 * buffer one byte shorter than the device's output report, puts a USBCMD code in byte 1 and
 * big-endian parameters from byte 2, and writes it; query methods then read one reply, require at
 * least 63 bytes, and decode fixed byte offsets, some returning values and some raising events.
 * All command methods first check bDeviceIsConnected, which the Removed callback clears, and most
 * also require the public bDeviceCommsAllowed flag, which starts false; setting debug makes most
 * methods raise FunctionCallbackEvent with a label before those checks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;                  // need to add a reference manually
using HIDLibrary;


namespace RALRIRO
{
    //This is the class that wraps the USB communications part to the GCS. It uses the HIDLibrary.dll
    //The 'class' is called 'USB',
    //The object is called 'USB', and allows other classes to call its methods, e.g. 'open()' and 'close()', 
    //   and also handles callbacks fromscalled from 'USB'.
    public class USB
    {
        //This is the writing done to the controller.

        public bool debug;
        /// <summary>
        /// Wraps an int array whose length is fixed when the holder is built; because the size
        /// parameter is a byte, the array can hold at most 255 entries, and a size of 0 gives an
        /// empty array.
        /// </summary>
        public class ArrayHolder
        {
            public int[] buffer;
            public ArrayHolder(byte size)
            {
                buffer = new int[size];
            }
        }

        /// <summary>
        /// Command codes placed in byte 1 of every output report. Explicit values 16, 32, 48, 64
        /// and 80 start each group and every member after one takes the next integer, so
        /// COMMAND_SET_SERVO_SEQUENCE is 17 and COMMAND_READ_SRV_NORMCONF is 80 + 12 = 92 (0x5c).
        /// Inserting, removing or reordering a member shifts every later code in its group and
        /// changes the bytes the controller receives, so new members belong at the end of a group
        /// while it stays below the next explicit value.
        /// </summary>
        private enum USBCMD
        {
            COMMAND_ADJ_SERVOS = 16, // Takes 1 byte: 0x01 value 0-65=-60%-65%. 
            COMMAND_SET_SERVO_SEQUENCE,//[2] = 0 both, 1=steering only, 2=gear only [3] = 0: 1 = 1, [4] = 0: 1 = 1, [5] = 0: 1 = 1 [6] = NEP 7) = NEN 8) = Start 9) = End 10) = loops 
            COMMAND_SET_SERVO_POSITION,//0x12 13) = Position -60% -60% 14) = servo no
            COMMAND_SET_SERVO_POS_TMR,//0x13 13) = Position -60% -60% 14) = timer high 15) = timer low 16) = servo no
            COMMAND_SERVO_CLEAR_ALL_SETTINGS,                                       //0x14
            COMMAND_SERVO_SET_INITIAL_POSITIONS,													//0x15
            COMMAND_SET_SERVO_OPEN_CLOSE,// 0x16 2-9 servo positions 0 EPPlus, 1 EPMin, 2 EPPlusTx, 3 EPMinTx, 4 Start, 5 End, 6 Delta, 7 Length [10] = servo 
            COMMAND_SET_SEQ_VALUE,//0x17 2 = value 0x8000 == 0% 0x1000 = -100% 0x11000= 10% (125%) servo.active
            COMMAND_SET_STEER_SERVO,//0x18 2 = servo no (0,1) 3 = reverse (0,1) 4 = tpos 5 = tneg 6 = trim 7 = trims 8 = mode
            COMMAND_GET_STEER_SERVO,//0x19 Takes 1 not used returns 0) = servo 1) = reverse_stbd 2) = tpose_stbd 3) = tneg_stbd 4) = trim_stbd 5) = trims_stbd 1) = reverse_prt 2) = tpose_prt 3) = tneg_prt 4) = trim_prt 5) = trims_prt
            COMMAND_SET_SERVO_FRAME_RATE,//0x1a
            COMMAND_SET_MOTOR_SEQUENCE = 32, // Takes 10 bytes: 2) = motor no 3) = active 4) = direction 5) = SOS_High 6) = SOS_Low 7) = EOS_High 8) = EOS_Low 9) = max runtime high 10) = max runtime low
            COMMAND_SET_MOTOR,				// Takes 9 bytes: 2) = CLimit_High 3) = CLimit Low 4) = motor_delay_startup_high 5) = motor_delay_startup_low 6) = motor_delay_startup_down_high 7) = motor_delay_startup_down_low 8) = motor_reverse_run_pulses 9) = motor_no
            COMMAND_MOTOR_CLEAR_ALL_SETTINGS,					//0x22
            COMMAND_GET_SERVO_MOTOR_INFO,						// Takes 1: not used. Returns: [2] = VIN_H [3] = VIN_L [4] = VOUT_H [5] = VOUT_L [6] = CLim1_H [7] = CLim1_L [8] = CLim2_H [9] = CLim2_L [10] = CLim3_H [11] = CLim3_L [12-19]: Servo Positions [20] = Throttle_H [21] = Throttle_L [22] = Strike_H [23] = Strike_L
            COMMAND_GET_MOTOR_TYPE_INFO,						// returns: [2] = motor_delay_startup_high [3] = motor_delay_startup_low [4] = motor_delay_startup_down_high [5] = motor_delay_startup_down_low [6] = direction (FireRL=0, FireRG=1 [7] = motor_1_current_high [8] = motor_1_current_low	// Takes 1 not used
            COMMAND_SET_MOTOR_LIMITS,					//0x25
            COMMAND_SET_MOTOR_LIMITS2,					//0x26
            COMMAND_SET_TIMER = 48,							//0x30
            COMMAND_SET_MAX_TIMER,							//0x31
            COMMAND_TIMER_GET,								//0x32
            COMMAND_SET_SEQ_TO_BEG,                         //0x33
            COMMAND_TEST1,                                  //0x34
            COMMAND_SET_SERVO_SEQUENCE2,                    //0x35  Used for Test Settings only !!!!  Recomended not sendt to controller permanently, was added just for in control testing not for UI implementaion(Saving to contr.Eprom)
            COMMAND_SET_SERVO_PWM,							//0x36 takes servo no pos_
            COMMAND_LOAD_CONFIG = 64,						//0x40
            COMMAND_SAVE_CONFIG,                            //0x41
            COMMAND_SET_CONFIG,                             //0x42
            COMMAND_CONFIG_VALID,                           //0x43
            COMMAND_ENABLE_PWMS,							//0x44
            COMMAND_DISABLE_PWMS,                           //0x45 - these only apply to DLxxxNP
            COMMAND_GET_VERSIONS,							//0x46
            COMMAND_GET_TYPE,								//0x47
            COMMAND_SET_SERIAL_NUMBER,						//0x48
            /// <summary>
            /// By counting from 64, COMMAND_DEBUG_INFO1 is 0x49 and COMMAND_DEBUG_INFO2 is 0x4a.
            /// </summary>
            COMMAND_DEBUG_INFO1,
            COMMAND_DEBUG_INFO2,
            COMMAND_SET_STICK_SEQ,                          //0x4b
            COMMAND_SET_GEARDOOR_ACTIONS_UP = 80,           //0x50   - action, g1d1, g1d2, g2d1, g2d2, g3d1, g3d2
            COMMAND_SET_GEARDOOR_ACTIONS_DOWN,				//0x51   - action, g1d1, g1d2, g2d1, g2d2, g3d1, g3d2
            COMMAND_SET_GEAR_ACTIONS_GEAR_LINK,				//0x52
            COMMAND_READ_GEAR_ACTIONS_GEAR_UP_DOWN,			//0x53
            COMMAND_READ_STATE_BUFFER,						//0x54
            COMMAND_READ_STATE_CNT_BUFFER,					//0x55   - Reads the state count buffer (count at the state changes)
            COMMAND_GET_MOTOR_SEQ_START_TIMES,				//0x56
            COMMAND_GET_MOTOR_SEQ_END_TIMES,				//0x57
            COMMAND_GET_SUPPLEMENTARY_INFO,             //0x58   - Key/value pairs - especially designed to allow for expansion without the need for firmware changes on controller
            COMMAND_SET_MOTOR_FAIL_REASON,				//0x59
            COMMAND_READ_MOTOR_PARAMS,					//0x5a
            COMMAND_READ_SEQ_PARAMS,					//0x5b
            COMMAND_READ_SRV_NORMCONF,                  //0x5c
        }

        //The class variables.
        public bool bDeviceIsConnected;
        /// <summary>
        /// Within this class only the constructor assigns it, and none of the methods here read it.
        /// </summary>
        public bool bDeviceIsSetup;
        /// <summary>
        /// Starts false and nothing in this class sets it, so until a caller sets it to true every
        /// method that tests it returns early without writing. GetHWSWDetails and GetControllerType
        /// do not test it.
        /// </summary>
        public bool bDeviceCommsAllowed;
        /// <summary>
        /// The open device every command writes to and reads from. FindDevice assigns it only when
        /// one of the three opened product IDs is found; before that it is null, and the
        /// bDeviceIsConnected guards keep the command methods away from it.
        /// </summary>
        public HIDLibrary.HidDevice HidDevice;
        /// <summary>
        /// Results of the five enumerations in FindDevice. The numbering does not follow the search
        /// order: lists 1, 2 and 5 are tried first, in that order, and are the only ones whose
        /// device gets opened, then lists 3 and 4.
        /// </summary>
        private HIDLibrary.HidDevice[] HidDeviceList1;
        private HIDLibrary.HidDevice[] HidDeviceList2;
        private HIDLibrary.HidDevice[] HidDeviceList3;
        private HIDLibrary.HidDevice[] HidDeviceList4;
        private HIDLibrary.HidDevice[] HidDeviceList5;
        public int curr_corr = 345;

        //This is for methods that hqwvpe return type in this class.
        //Here the type defines the type, but its return_value can be
        //set on the GUI (window)

        public struct FindDeviceReturn
        {
            /// <summary>
            /// FindDevice produces only SingleDeviceFound or NoDevicesFound.
            /// MoreThanOneTypeOfDeviceFound is member 0, so it is the value of any FindDeviceReturn
            /// never assigned, such as the one HidDevice_Removed sends.
            /// </summary>
            public enum return_values
            {
                MoreThanOneTypeOfDeviceFound,
                SingleDeviceFound,
                NoDevicesFound,
            };

            public return_values return_value;

            /// <summary>
            /// FindDevice does not fill this, so it stays null in the value FindDevice returns.
            /// </summary>
            public string HW_Type;
        };

        //Event Handlers
        public event RALRIRO.USB.CustomSettingsReceived CustomSettingsReceivedEvent;	//Callback for CustomSettingsReceiveEvent
        /// <summary>
        /// Each Raise method follows the same pattern: subscribers run synchronously on the thread
        /// that called the USB method, and the null test skips the call when nobody has subscribed.
        /// A slow or throwing handler therefore delays or aborts the method that raised it, before
        /// that method returns its value.
        /// </summary>
        protected virtual void RaiseCustomSettingsReceivedEvent(CustomSettingsEventArg e)
        {
            if (CustomSettingsReceivedEvent != null)
                CustomSettingsReceivedEvent(this, e);
        }

        /// <summary>
        /// Typed with CustomSettingsEventArg, the same argument shape as
        /// CustomSettingsReceivedEvent.
        /// </summary>
        public event RALRIRO.USB.HWSWDetailsReceived HWSWDetailsReceivedEvent;	//Callback for CustomSettingsReceiveEvent
        protected virtual void RaiseHWSWDetailsReceivedEvent(CustomSettingsEventArg e)
        {
            if (HWSWDetailsReceivedEvent != null)
                HWSWDetailsReceivedEvent(this, e);
        }

        /// <summary>
        /// Raised twice per GetSteeringServoSettings call, once for servo 0 and once for servo 1.
        /// </summary>
        public event RALRIRO.USB.SteeringServoSettingsReceived SteeringServoSettingsEvent;	//Callback for SteeringServoSettingsReceiveEvent
        protected virtual void RaiseSteeringServoSettingsEvent(SteeringServoSettingsEventArg e)
        {
            if (SteeringServoSettingsEvent != null)
                SteeringServoSettingsEvent(this, e);
        }

        /// <summary>
        /// Raised with a short label when debug is true; in the methods that support it this
        /// happens before the connection checks, so it fires even when nothing is written.
        /// </summary>
        public event RALRIRO.USB.FunctionCallback FunctionCallbackEvent;
        protected virtual void RaiseFunctionCallbackEvent(FunctionCallbackEventArg e)
        {
            if (FunctionCallbackEvent != null)
                FunctionCallbackEvent(this, e);
        }

        public event ServoDebug1 ServoDebug1Event;					// Callback for ServoReceivedEvent
        protected virtual void RaiseServoDebug1Event(ServoDebug1EventArg e)
        {
            if (ServoDebug1Event != null)
                ServoDebug1Event(this, e);
        }

        /// <summary>
        /// Raised by Servo_Get_Debug2Info once it has decoded the 3-by-8 value grid.
        /// </summary>
        public event ServoDebug2 ServoDebug2Event;					// Callback for ServoReceivedEvent
        protected virtual void RaiseServoDebug2Event(ServoDebug2EventArg e)
        {
            if (ServoDebug2Event != null)
                ServoDebug2Event(this, e);
        }

        public event ServoSetup ServoSetupEvent;

        protected virtual void RaiseServoSetupEvent(ServoSetupEventArg e)
        {
            if (ServoSetupEvent != null)
            {
                ServoSetupEvent(this, e);
            }
        }

        /// <summary>
        /// Raised by ReadMotorParams with one motor's decoded settings, before the raw reply is
        /// returned.
        /// </summary>
        public event MotorParamsReceived MotorParamsReceivedEvent;					// Callback for MotorDetailsParamsReceivedEvent
        protected virtual void RaiseMotorParamsReceivedEvent(MotorParamsEventArg e)
        {
            if (MotorParamsReceivedEvent != null)
                MotorParamsReceivedEvent(this, e);
        }

        /// <summary>
        /// Raised by Read_Servo_Sequence just before it returns the same argument object.
        /// </summary>
        public event ServoSeqReceived ServoSeqReceivedEvent;			// Callback for ServoSeqSettingsReceiveEvent
        protected virtual void RaiseServoSeqReceivedEvent(ServoSequenceEventArg e)
        {
            if (ServoSeqReceivedEvent != null)
                ServoSeqReceivedEvent(this, e);
        }

        /// <summary>
        /// Raised by Motor_Get_Details, the one reader here that passes a timeout to Read.
        /// </summary>
        public event MotorDetailsReceived MotorDetailsReceivedEvent;				// Callback for MotorDetailsReceivedEvent
        protected virtual void RaiseMotorDetailsReceivedEvent(MotorDetailsEventArg e)
        {
            if (MotorDetailsReceivedEvent != null)
                MotorDetailsReceivedEvent(this, e);
        }

        public event MotorSeqReceived MotorSeqReceivedEvent;		// Callback for MotorSeqSettingsReceiveEvent
        protected virtual void RaiseMotorSeqReceivedEvent(MotorSequenceEventArg e)
        {
            if (MotorSeqReceivedEvent != null)
                MotorSeqReceivedEvent(this, e);
        }

        /// <summary>
        /// Raised by FindDevice when it opens a device, just before DeviceTypeEvent.
        /// </summary>
        public event DeviceInsert DeviceInsertEvent;
        protected virtual void RaiseDeviceInsertEvent(FindDeviceReturnEventArgs e)
        {
            if (DeviceInsertEvent != null)
                DeviceInsertEvent(this, e);
        }

        /// <summary>
        /// Raised from the HidDevice Removed callback after bDeviceIsConnected has been cleared, so
        /// handlers already see the disconnected state.
        /// </summary>
        public event DeviceRemove DeviceRemoveEvent;
        protected virtual void RaiseDeviceRemoveEvent(FindDeviceReturnEventArgs e)
        {
            if (DeviceRemoveEvent != null)
                DeviceRemoveEvent(this, e);
        }

        /// <summary>
        /// Every FindDevice call raises this exactly once, with the matched type or with NOTSET
        /// when all five lists are empty.
        /// </summary>
        public event DeviceType DeviceTypeEvent;
        protected virtual void RaiseDeviceTypeEvent(TypeEventArgs e)
        {
            if (DeviceTypeEvent != null)
                DeviceTypeEvent(this, e);
        }

        /// <summary>
        /// Holds a copy of the FindDeviceReturn struct; as a value type it does not change when
        /// FindDevice's local variable changes afterwards.
        /// </summary>
        public class FindDeviceReturnEventArgs : EventArgs
        {
            public FindDeviceReturn fdr;
        }

        public delegate void CustomSettingsReceived(object sender, CustomSettingsEventArg e);	///Callback for CustomSettingsReceiveEvent
        /// <summary>
        /// Filled by GetCustomSettings from the gear-action reply: up actions from bytes 2-8, down
        /// actions from 9-15, gear_link from 18 and frame_rate from 19-20. The battery, stuck,
        /// other and motor wait fields are not assigned there and stay 0.
        /// </summary>
        public class CustomSettingsEventArg : EventArgs				//Thjs si pass the data on to the UI
        {
            public byte ga_up_type;
            public byte ga_up_g1d1;
            public byte ga_up_g1d2;
            public byte ga_up_g2d1;
            public byte ga_up_g2d2;
            public byte ga_up_g3d1;
            public byte ga_up_g3d2;
            public byte ga_down_type;
            public byte ga_down_g1d1;
            public byte ga_down_g1d2;
            public byte ga_down_g2d1;
            public byte ga_down_g2d2;
            public byte ga_down_g3d1;
            public byte ga_down_g3d2;
            public byte ga_bat_low;
            public byte ga_gear_stuck;
            public byte ga_other;
            /// <summary>
            /// A 16-bit value built from two reply bytes, high first, so it ranges 0-65535.
            /// </summary>
            public int frame_rate;
            public byte gear_link;
            public int mtr1_wait_to_start;
            public int mtr2_wait_to_start;
            public int mtr3_wait_to_start;
        }

        public delegate void HWSWDetailsReceived(object sender, CustomSettingsEventArg e);	///Callback for CustomSettingsReceiveEvent

        public delegate void SteeringServoSettingsReceived(object sender, SteeringServoSettingsEventArg e); ///Callback for SteeringServoSettingsReceiveEvent
        /// <summary>
        /// Filled by GetSteeringServoSettings; servo is 0 or 1 and every other field is a raw byte
        /// copied from the reply.
        /// </summary>
        public class SteeringServoSettingsEventArg : EventArgs      //Thjs si pass the data on to the UI
        {
            public byte servo;
            public byte rev;
            public byte tpos;
            public byte tneg;
            public byte trim;
            public byte trims;
            public byte sea;
            public byte mode;
        }

        public delegate void FunctionCallback(object sender, FunctionCallbackEventArg e);	///Callback for FunctionCallbackEvent
        /// <summary>
        /// s holds the label that each debug-enabled method sets, such as "Servo Adj".
        /// </summary>
        public class FunctionCallbackEventArg : EventArgs				//This is for catching the function calls by the UI. So when there are changes to the function, 
        {                                                               //it will be tracked on start-up.
            public String s;
        }

        public delegate void ServoDebug1(object sender, ServoDebug1EventArg e);		//Callback for ServoDebug1ReceiveEvent
        public class ServoDebug1EventArg : EventArgs				// Cannot seem to have the 'get' and 'set' of the accessors of public variables within the scope of a class
        {															// so left it for use as a data structure AND class in general with those two functions. This event argument can
            public byte valid;	 	// be expanded to reflect read ins. The initialization: public int count{get;set;} of the read-ins is unecessary.
            public byte direction;
            public int timer_max;
            public int cycles;
            public int userid;
            public byte mstate1;
            public byte mstate2;
            public byte mstate3;
            public int mcounter1;
            public int mcounter2;
            public int mcounter3;
            public int timer_motor1;
            public int timer_motor2;
            public int timer_motor3;
            public int opamp_offset1;
            public int opamp_offset2;
            public int opamp_offset3;
            public int stick_pos;
            public byte stick_seq_pos;
            public byte stick_armed;
            public byte ff1;
            public byte ff2;
            public byte ff3;
            public byte fr1;
            public byte fr2;
            public byte fr3;
            public int servo1_init;
            public int servo1_norml;
            public int servo2_init;
            public int servo2_norml;
            public int servo3_init;
            public int servo3_norml;
            public int servo4_init;
            public int servo4_norml;
            public int servo5_init;
            public int servo5_norml;
            public int servo6_init;
            public int servo6_norml;
            public byte seq_pos;
        }


        public delegate void ServoDebug2(object sender, ServoDebug2EventArg e);		//Callback for ServoDebug1ReceiveEvent
        public class ServoDebug2EventArg : EventArgs                // Cannot seem to have the 'get' and 'set' of the accessors of public variables within the scope of a class
        {                                                           // so left it for use as a data structure AND class in general with those two functions. This event argument can

            /// <summary>
            /// Set by Servo_Get_Debug2Info to a 3-by-8 grid; each entry is an unsigned 16-bit value
            /// 0-65535 built from two reply bytes, high byte first.
            /// </summary>
            public int[,] values;
        }

        public delegate void ServoSetup(object sender, ServoSetupEventArg e);
        public class ServoSetupEventArg : EventArgs
        {
            public byte servo;
            public int pos;
            public int max_neg;
            public int max_pos;
            public int timer;
            public int seq_start;
            public int seq_delta;
            public int seq_length;
            public byte direction;
        }

        public delegate void MotorParamsReceived(object sender, MotorParamsEventArg e);		//Callback for MotorDetailsReceivedEvent for motor details
        /// <summary>
        /// Filled by ReadMotorParams; motor is the number the caller asked for rather than a reply
        /// byte, and the int fields are unsigned 16-bit values.
        /// </summary>
        public class MotorParamsEventArg : EventArgs
        {
            public byte motor;
            public int up_cl;
            public int down_cl;
            public int runtime;                 //read only
            public int wait_for_motor_to_start;
            public int first_run_timer;         //read only
            public byte runtime_trigger_point;
            public int motor_delay_startup;
            public int motor_delay_startdown;
            public int sos;                     //read only
            public int eos;                     //read only
            public int sl;                      //read only
            public byte direction;              //read only
            public int opampoffset;             //read only
            public int up_stop_before_reverse_timer;
            public byte up_untention_rev_off_time;
            public byte up_untention_rev_on_time;
            public byte up_rev_run_pulses;
            public int down_stop_before_reverse_timer;
            public byte down_untention_rev_off_time;
            public byte down_untention_rev_on_time;
            public byte down_rev_run_pulses;
        }

        public delegate void ServoSeqReceived(object sender, ServoSequenceEventArg e);		//Callback for ServoSeqSettingsReceiveEvent
        /// <summary>
        /// Filled by Read_Servo_Sequence: int fields come from big-endian byte pairs (0-65535) and
        /// the f_ fields from four-byte groups decoded by BytesToFloat.
        /// </summary>
        public class ServoSequenceEventArg : EventArgs
        {
            public byte servo_no;
            public byte seq_no;
            public byte active;
            public byte direction;
            public int seq_start;
            public int seq_end;
            public int ep_max;
            public int ep_min;
            public double f_seq_length;
            public double f_ep_max;
            public double f_ep_min;
            public double f_ep_max_tx;
            public double f_ep_min_tx;
            public double f_seq_start;
            public double f_seq_delta;
            public byte normal_config;
        }

        public delegate void MotorDetailsReceived(object sender, MotorDetailsEventArg e);		//Callback for MotorDetailsReceivedEvent for motor details
        /// <summary>
        /// Filled by Motor_Get_Details. The three motor currents are raw 16-bit counts stored as
        /// double without scaling; the trip currents, tripped flags, timer and seq_state fields are
        /// not assigned there and stay 0.
        /// </summary>
        public class MotorDetailsEventArg : EventArgs				// Cannot seem to have the 'get' and 'set' of the accessors of public variables within the scope of a class
        {															// so left it for use as a data structure AND class in general with those two functions.
            public int vin;
            public int vout;
            public int a;
            public int b;
            public int gear_pos;
            public int stick_pos;
            public double motor1_current;
            public double motor2_current;
            public double motor3_current;
            public double motor1_trip_current;
            public double motor2_trip_current;
            public double motor3_trip_current;
            public byte motor1_tripped;
            public byte motor2_tripped;
            public byte motor3_tripped;
            public byte motor4_tripped;
            public int timer_motor1;
            public int timer_motor2;
            public int timer_motor3;
            public int motor1_timer;
            public int motor2_timer;
            public int motor3_timer;
            public int timer;
            public byte motor_fail_reason1;
            public byte motor_fail_reason2;
            public byte motor_fail_reason3;
            public byte direction;
            public byte seq_pos;
            public byte mstate1;
            public byte mstate2;
            public byte mstate3;
            public byte seq_complete;
            public byte msth1;
            public byte msth2;
            public byte msth3;
            public byte seq_end_1;
            public byte seq_end_2;
            public byte seq_end_3;
            public byte seq_state_1;
            public byte seq_state_2;
            public byte seq_state_3;
            public byte stick_mode;
            public byte servo0;
            public byte servo1;
            public byte servo2;
            public byte servo3;
            public byte servo4;
            public byte servo5;
            public byte servo6;
            public byte servo7;

        }

        public delegate void MotorSeqReceived(object sender, MotorSequenceEventArg e);		//Callback for MotorSeqSettingsReceiveEvent
        public class MotorSequenceEventArg : EventArgs
        {
            public byte active;
            public byte motor_no;
            public byte direction;
            public int seq_start;
            public int seq_end;
        }

        public delegate void DeviceInsert(object sender, FindDeviceReturnEventArgs e);
        public delegate void DeviceRemove(object sender, FindDeviceReturnEventArgs e);
        public delegate void DeviceType(object sender, TypeEventArgs e);
        /// <summary>
        /// type carries the DEVICE_TYPE that FindDevice matched.
        /// </summary>
        public class TypeEventArgs : EventArgs
        {
            public DEVICE_TYPE type;
        }

        /// <summary>
        /// FindDevice maps product 0x1002 to DLxxx, 0x1001 to DLx5x, 0x1003 to DLx6x, 0x003c to
        /// DLxxxNP, 0x003d to DLx5xNP, and nothing found to NOTSET.
        /// </summary>
        public enum DEVICE_TYPE { NOTSET, DLxxx, DLx5x, DLxxxNP, DLx5xNP, DLx6x };

        /// <summary>
        /// Holds the controller type code read by GetControllerType and turns it into a display
        /// name.
        /// </summary>
        public class Type_Details
        {
            public int iType = 0;
            public String Get_Type()
            {
                switch (iType)
                {
                    case 0: return ("Not Set");
                    case 1: return ("DL506");
                    case 2: return ("DL512");
                    case 3: return ("DL600");
                    case 4: return ("DL556");
                    // Besides returning "Not Set", this resets iType to 0, so a code such as 7 is
                    // lost after the first call.
                    default: iType = 0; return ("Not Set");       // All other cases return "Not set".
                }
            }
        }

        /// <summary>
        /// Version numbers filled by GetHWSWDetails, each built from two reply bytes; the Get
        /// methods format them for display.
        /// </summary>
        public class HW_SW_Details
        {
            public int HW_Major = 0;
            public int HW_Minor = 0;
            public int SW_Major = 0;
            public int SW_Minor = 0;
            public int serial = 0;
            public String SW_Release;
            /// <summary>
            /// HW_Major 2 and HW_Minor 1 give "HW 2.1"; Get_SW formats the same way with an "SW "
            /// prefix.
            /// </summary>
            public String Get_HW()
            {
                return ("HW " + HW_Major.ToString() + "." + HW_Minor.ToString());
            }
            public String Get_SW()
            {
                return ("SW " + SW_Major.ToString() + "." + SW_Minor.ToString());
            }
            public String Get_SW_Type()
            {
                // Trim drops leading and trailing spaces that GetHWSWDetails keeps, since its
                // character filter admits byte 32.
                return (SW_Release.Trim()); // remove any whitespaces
            }
        }
        //******************************************************************************
        //
        // To use debug point at FunctionCallbackEvent

        public USB()
        {
            // debug and bDeviceCommsAllowed are not set here and start false, so commands stay
            // blocked until the caller sets the latter.
            bDeviceIsConnected = false;
            bDeviceIsSetup = false;
        }
        /// <summary>
        /// Decodes a 32-bit IEEE 754 single-precision value sent most significant byte first (sign
        /// bit, 8-bit exponent with bias 127, 23-bit fraction) into a double by rebuilding the
        /// parts arithmetically. Example: 0x3F, 0x80, 0x00, 0x00 gives 1.0 and 0xC0, 0x00, 0x00,
        /// 0x00 gives -2.0.
        /// </summary>
        private double BytesToFloat(byte b1, byte b2, byte b3, byte b4)
        {
            long value;
            int exp;
            double mult;
            long frac;
            double mantissa;
            double val;

            // b1 is the top byte: 0x3F, 0x80, 0x00, 0x00 assemble to 0x3F800000. A long holds the
            // full unsigned 32 bits, so a set sign bit leaves this value positive and is tested
            // separately below.
            value = (long)(b1 * System.Math.Pow(2, 24) + (b2 * System.Math.Pow(2, 16)) + (b3 * System.Math.Pow(2, 8)) + b4);
            // The exponent field is bits 30-23: 127 for 0x3F800000 and 128 for 0xC0000000;
            // subtracting the bias gives 0 and 1, so mult becomes 1 and 2.
            exp = (byte)((value & 0x7F800000) >> 23);
            exp = exp - 127;
            mult = System.Math.Pow(2, exp);

            // Starts at 1 for the implied leading bit of a normalised number; the loop then adds
            // the fraction bits.
            mantissa = 1;
            frac = value;
            // Walks the 23 fraction bits from the lowest: the bit seen at i = 1 is worth 2^-23 and
            // the one at i = 23 (bit 22) is worth 2^-1. For 0x3FC00000 only bit 22 is set, so
            // mantissa becomes 1.5 and the result is 1.5 × 2^0 = 1.5. Stopping after 23 bits keeps
            // the exponent bits out of the sum.
            for (byte i = 1; i < 24; i++)
            {
                mantissa = mantissa + ((frac & 0x01) * System.Math.Pow(2, i - 24)); 
                frac = frac >> 1;
            }
            // Bit 31 is the sign: 0xC0000000 has it set, so 1 × 2 becomes -2.0.
            if ((value & 0x80000000) == 0x80000000)
            {
                val = ((double)mantissa * (double)mult * -1);
            }
            else
            {
                val = ((double)mantissa * (double)mult);
            }

            return val;
        }



        //Test and find the hw
        public USB.FindDeviceReturn FindDevice()
        {
            // fdr is a struct, so the caller gets a copy and each event argument below holds its
            // own copy.
            FindDeviceReturn fdr = new FindDeviceReturn();

            fdr.return_value = FindDeviceReturn.return_values.NoDevicesFound;

            // All five enumerations run on every call, even when an earlier list already has a
            // device, because the choice is made only afterwards.
            HidDeviceList2 = HIDLibrary.HidDevices.Enumerate(0x4d8, 0x1001);      //  RALRIRO DL506 Original V1
            HidDeviceList1 = HIDLibrary.HidDevices.Enumerate(0x4d8, 0x1002);   //  RALRIRO DL 512AVR V2
            HidDeviceList5 = HIDLibrary.HidDevices.Enumerate(0x4d8, 0x1003);   //  RALRIRO DL 600 AVR V3  
            HidDeviceList3 = HIDLibrary.HidDevices.Enumerate(0x4d8, 0x003c);   //  RALRIRO DL506 Non Programmable
            HidDeviceList4 = HIDLibrary.HidDevices.Enumerate(0x4d8, 0x003d);   //  RALRIRO DL506 with servo setups - not programmable
            // The first non-empty list in the order 1, 2, 5, 3, 4 decides the outcome, so a
            // programmable unit wins over a non-programmable one when both are plugged in, and
            // MoreThanOneTypeOfDeviceFound is never returned.
            if( HidDeviceList1.Length > 0)  //DL512 V2
            {
                // Only the first device of the list is used; further units with the same product
                // ID are ignored.
                HidDevice = HidDeviceList1[0];
                bDeviceIsConnected = true;
                // Opened in non-overlapped mode for both directions, so each Write and Read in the
                // command methods is a synchronous call on the caller's thread.
                HidDevice.Open(HIDLibrary.HidDevice.DeviceMode.NonOverlapped, HIDLibrary.HidDevice.DeviceMode.NonOverlapped);
                // The subscriptions attach to the device object just opened; Removed leads to
                // HidDevice_Removed, which clears bDeviceIsConnected.
                HidDevice.Inserted += HidDevice_Inserted;
                HidDevice.Removed += HidDevice_Removed;

                fdr.return_value = FindDeviceReturn.return_values.SingleDeviceFound;
                FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
                e.fdr = fdr;
                // DeviceInsertEvent fires after the device is open and bDeviceIsConnected is true,
                // so a handler may start sending commands at once, provided bDeviceCommsAllowed is
                // set.
                RaiseDeviceInsertEvent(e);

                TypeEventArgs t = new TypeEventArgs();
                t.type = DEVICE_TYPE.DLxxx;
                RaiseDeviceTypeEvent(t);

                return (fdr);
            }
            else if (HidDeviceList2.Length > 0) // DL506 V2
            {
                HidDevice = HidDeviceList2[0];
                bDeviceIsConnected = true;
                HidDevice.Open(HIDLibrary.HidDevice.DeviceMode.NonOverlapped, HIDLibrary.HidDevice.DeviceMode.NonOverlapped);
                HidDevice.Inserted += HidDevice_Inserted;
                HidDevice.Removed += HidDevice_Removed;

                fdr.return_value = FindDeviceReturn.return_values.SingleDeviceFound;
                FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
                e.fdr = fdr;
                RaiseDeviceInsertEvent(e);

                TypeEventArgs t = new TypeEventArgs();
                t.type = DEVICE_TYPE.DLx5x;
                RaiseDeviceTypeEvent(t);
                return (fdr);
            }
            else if (HidDeviceList5.Length > 0) // DL600V3
            {
                HidDevice = HidDeviceList5[0];
                bDeviceIsConnected = true;
                HidDevice.Open(HIDLibrary.HidDevice.DeviceMode.NonOverlapped, HIDLibrary.HidDevice.DeviceMode.NonOverlapped);
                HidDevice.Inserted += HidDevice_Inserted;
                HidDevice.Removed += HidDevice_Removed;

                fdr.return_value = FindDeviceReturn.return_values.SingleDeviceFound;
                FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
                e.fdr = fdr;
                RaiseDeviceInsertEvent(e);

                TypeEventArgs t = new TypeEventArgs();
                t.type = DEVICE_TYPE.DLx6x;
                RaiseDeviceTypeEvent(t);
                return (fdr);
            }
            else if (HidDeviceList3.Length > 0)
            {
                // Non-programmable unit: it is reported only through DeviceTypeEvent. The device
                // is not opened, HidDevice and bDeviceIsConnected keep their earlier values, and
                // the return stays NoDevicesFound, so callers learn the type but cannot send
                // commands.
                TypeEventArgs t = new TypeEventArgs();
                t.type = DEVICE_TYPE.DLxxxNP;
                RaiseDeviceTypeEvent(t);
                return (fdr);
            }
            else if (HidDeviceList4.Length > 0)
            {
                // Handles product 0x003d like the branch above; this assignment repeats the
                // default set at the top.
                fdr.return_value = FindDeviceReturn.return_values.NoDevicesFound;
                TypeEventArgs t = new TypeEventArgs();
                t.type = DEVICE_TYPE.DLx5xNP;
                RaiseDeviceTypeEvent(t);
                return (fdr);
            }
            else
            {
                fdr.return_value = FindDeviceReturn.return_values.NoDevicesFound;
            }
            // Reached only when all five lists are empty.
            TypeEventArgs tz = new TypeEventArgs();
            tz.type = DEVICE_TYPE.NOTSET;
            RaiseDeviceTypeEvent(tz);
            return (fdr);
        }

        /// <summary>
        /// Called by HIDLibrary when the opened device goes away. Clearing the flag turns every
        /// command method into an early return; the event's fdr is left at its default value.
        /// </summary>
        private void HidDevice_Removed()
        {
            FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
            bDeviceIsConnected = false;
            RaiseDeviceRemoveEvent(e);
        }

        /// <summary>
        /// Does nothing, so a re-inserted device is not reconnected here and bDeviceIsConnected
        /// stays false until FindDevice runs again.
        /// </summary>
        private void HidDevice_Inserted()
        {
        }

        /// <summary>
        /// Sends COMMAND_ADJ_SERVOS with one state byte in byte 2 and reads no reply.
        /// </summary>
        public void Servo_Adj(byte state)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Adj";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            // The buffer is one byte shorter than the device's output report; index 0 holds 0,
            // sent as the report ID, and any byte not assigned stays 0. Every command builds its
            // buffer this way, and a report shorter than the highest index a method writes makes
            // that assignment throw IndexOutOfRangeException before anything is sent.
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_ADJ_SERVOS;
            outdata[2] = state;
            // 2000 is the write timeout in milliseconds handed to HIDLibrary; every command in
            // this class uses the same value.
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Sends the servo number and a 16-bit position. Only the low 16 bits of pos survive, so
        /// 70000 (0x11170) goes out as 0x11, 0x70, which is 4464, and -1 goes out as 0xFF, 0xFF.
        /// </summary>
        public void ServoPWM(byte servo, int pos)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo PWM";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_PWM;
            outdata[2] = servo;
            // pos goes out high byte first, so 1500 (0x05DC) is sent as 5, 0xDC.
            outdata[3] = (byte)(pos >> 8);
            outdata[4] = (byte)(pos & 0xFF);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Byte layout: 2 = srv, 3 = seq, 4-5 = timer high then low, so timer 1000 (0x03E8) goes
        /// out as 0x03, 0xE8.
        /// </summary>
        public void Servo_Set_Pos_Tmr(byte srv, byte seq, int timer)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Servo Pos Tmr";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_POS_TMR;
            outdata[2] = srv;
            outdata[3] = seq;
            outdata[4] = (byte)(timer >> 8);
            outdata[5] = (byte)(timer & 0xff);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Sends b1 as a 16-bit frame-rate value, high byte first; values above 65535 keep only
        /// their low 16 bits.
        /// </summary>
        public void ServoSetFramRate(Int32 b1)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Fram Rate";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;


            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_FRAME_RATE;
            outdata[2] = (byte)(b1 >> 8);
            outdata[3] = (byte)(b1 & 0xFF);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Writes indexes 2 to 15, so the output report must be at least 17 bytes long. The buffer
        /// order differs from the parameter order, with servo_no placed before active.
        /// </summary>
        public void Servo_Set_Sequence(Byte active, Byte servo_no, byte sequence_no, byte direction, Int32 max_pos, Int32 max_neg,
                                        Int32 start_of_sequence, Int32 end_of_sequence, Byte normal_config, Byte fx)
        {
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Set Sequence";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_SEQUENCE;
            outdata[2] = servo_no;					/// 0 = Strkie, 1 = Throttle
            outdata[3] = active;					/// 0 not active, 1 active, need for as many servios as Inputs.
            outdata[4] = sequence_no;				// 0 or 1
            outdata[5] = direction;                 // 0 or 1 - Reverse action, used for steering
            outdata[6] = (byte)(max_pos >> 8);      // Not used at present
            outdata[7] = (byte)(max_pos & 0xFF);    // Not used at present
            outdata[8] = (byte)(max_neg >> 8);      // Not used at present
            outdata[9] = (byte)(max_neg & 0xFF);    // Not used at present
            // Start and end go out as 16-bit big-endian values, so a start of 300 is sent as 0x01,
            // 0x2C.
            outdata[10] = (byte)(start_of_sequence >> 8);
            outdata[11] = (byte)(start_of_sequence & 0xFF);
            outdata[12] = (byte)(end_of_sequence >> 8);
            outdata[13] = (byte)(end_of_sequence & 0xFF);
            outdata[14] = normal_config;            // sets reference positions
            outdata[15] = fx;
            HidDevice.Write(outdata, 2000);
        }
        /// <summary>
        /// Sends only the servo number and the two limits, in bytes 2-6, under its own command
        /// code.
        /// </summary>
        public void Servo_Set_Sequence2(byte servo_no, int max_pos, int max_neg)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Set Sequence 2";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_SEQUENCE2;
            outdata[2] = servo_no;					/// 0 = Strkie, 1 = Throttle
            outdata[3] = (byte)(max_pos >> 8);      // Not used at present
            outdata[4] = (byte)(max_pos & 0xFF);    // Not used at present
            outdata[5] = (byte)(max_neg >> 8);      // Not used at present
            outdata[6] = (byte)(max_neg & 0xFF);    // Not used at present
            HidDevice.Write(outdata, 2000);
        }
        /// <summary>
        /// Unlike most servo commands here, the servo number goes last in byte 4, after the 16-bit
        /// value in bytes 2-3.
        /// </summary>
        public void Servo_Set_Pos(Int32 timer, byte servo_no)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Set Pos";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_POSITION;
            outdata[2] = (byte)(timer >> 8);
            outdata[3] = (byte)(timer & 0xFF);
            outdata[4] = servo_no;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Command code only; bytes 2 onward stay 0 and no reply is read.
        /// </summary>
        public void Servo_Clear_All_Settings()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Clear all Settings";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SERVO_CLEAR_ALL_SETTINGS;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Command code only; the controller gets no parameters and nothing is read back.
        /// </summary>
        public void SetServoInitialPositions()
        {
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Initial Positions";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SERVO_SET_INITIAL_POSITIONS;
            HidDevice.Write(outdata, 2000);
        }
        /// <summary>
        /// Sends a single value byte in byte 2, so only 0-255 can be expressed through this method.
        /// </summary>
        public void SetServoSeqPosition(byte v)
        {

            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Set Seq Pos";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SEQ_VALUE;
            outdata[2] = v;
            HidDevice.Write(outdata, 2000);
        }
        /// <summary>
        /// Bytes 2-8 carry the seven arguments in parameter order, one byte each.
        /// </summary>
        public void SetSteeringServo(byte servo, byte rev, byte tpos, byte tneg, byte trim, byte trims, byte mode)
        {
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Servo Set Steering Servo";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_STEER_SERVO;
            outdata[2] = servo;
            outdata[3] = rev;
            outdata[4] = tpos;
            outdata[5] = tneg;
            outdata[6] = trim;
            outdata[7] = trims;
            outdata[8] = mode;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Writes COMMAND_GET_STEER_SERVO, reads one reply and splits it into two
        /// SteeringServoSettingsEvent calls, one per steering servo. Nothing is returned, so
        /// callers must subscribe to get the values.
        /// </summary>
        public void GetSteeringServoSettings()
        {
            HidDeviceData reply;
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Get Steering Servo";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_GET_STEER_SERVO;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            // A missing reply or one under 63 bytes ends the call with no event.
            if (reply == null) return;
            else if (reply.Data.Length < 63) return;

            SteeringServoSettingsEventArg e1 = new SteeringServoSettingsEventArg();
            // Servo 0 takes bytes 2-6 plus sea from byte 12; mode is not assigned for it and stays
            // 0.
            e1.servo = 0;
            e1.rev = reply.Data[2];
            e1.tpos = reply.Data[3];
            e1.tneg = reply.Data[4];
            e1.trim = reply.Data[5];
            e1.trims = reply.Data[6];
            e1.sea = reply.Data[12];
            RaiseSteeringServoSettingsEvent(e1);

            // The same argument object is refilled for servo 1 from bytes 7-11 with mode from byte
            // 13, so a handler that keeps the reference from the first event sees it change; sea
            // still holds the servo 0 value.
            e1.servo = 1;
            e1.rev = reply.Data[7];
            e1.tpos = reply.Data[8];
            e1.tneg = reply.Data[9];
            e1.trim = reply.Data[10];
            e1.trims = reply.Data[11];
            e1.mode = reply.Data[13];
            RaiseSteeringServoSettingsEvent(e1);
        }

        /// <summary>
        /// Turns the open and closed amounts into pulse values around a 1500 centre in steps of 5
        /// and sends them as two 16-bit values; direction decides which one goes first.
        /// </summary>
        public void SetServoOpenClosePosition(byte srv, int open, int closed, byte direction)
        {
            int eoPos, ecPos, eoNeg, ecNeg;
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e1 = new FunctionCallbackEventArg();
                e1.s = "Set Servo Open/clos Pos";
                RaiseFunctionCallbackEvent(e1);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;
            // Worked example: open 20 and closed 10 give eoNeg = 1500 + 100 = 1600 and ecNeg =
            // 1500 - 50 = 1450.
            eoNeg = 1500 + (open * 5);
            ecNeg = 1500 - (closed * 5);
            // With direction 1, 1600 is sent first and 1450 second; any other direction swaps
            // them.
            if (direction == 1)
            {
                eoPos = eoNeg;
                ecPos = ecNeg;
            }
            else
            {
                eoPos = ecNeg;
                ecPos = eoNeg;
            }

            if(!bDeviceIsConnected) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERVO_OPEN_CLOSE;
            outdata[2] = srv;
            // Each value goes out high byte first: 1600 (0x0640) becomes 0x06, 0x40 and 1450
            // (0x05AA) becomes 0x05, 0xAA.
            outdata[3] = (byte)(eoPos >> 8);
            outdata[4] = (byte)(eoPos & 0xff);
            outdata[5] = (byte)(ecPos >> 8);
            outdata[6] = (byte)(ecPos & 0xff);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Bytes 2-4 carry motor, active and direction, and bytes 5-10 carry start, end and max
        /// runtime as 16-bit big-endian values, so the output report must be at least 12 bytes.
        /// </summary>
        public void Motor_Set_Sequence( byte motor_no, byte active, byte direction,
                                        Int32 start_of_sequence, Int32 end_of_sequence, Int32 max_runtime)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Motor Set Sequence";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_MOTOR_SEQUENCE;
            outdata[2] = motor_no;
            outdata[3] = active;
            outdata[4] = direction; // 0 or 1 - Reverse action, used for steering
            outdata[5] = (byte)(start_of_sequence >> 8);
            outdata[6] = (byte)(start_of_sequence & 0xFF);
            outdata[7] = (byte)(end_of_sequence >> 8);
            outdata[8] = (byte)(end_of_sequence & 0xFF);
            outdata[9] = (byte)(max_runtime >> 8);
            outdata[10] = (byte)(max_runtime & 0xFF);

            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Packs one motor's limits into bytes 2-18: 16-bit values go high byte first and byte
        /// arguments take one slot each. The order is current limit, start-up delay, start-down
        /// delay, reverse pulses, runtime, trigger point, stop-before-reverse timer, off time, on
        /// time and wait-to-start, and it needs an output report of at least 20 bytes.
        /// </summary>
        public void Motor_Set_Limits(byte motor_no, Int32 CurrentLimit, Int32 motor_delay_startup, Int32 motor_delay_startup_down,
                            Byte reverse_run_pulses, Int32 runtime, Byte runtimer_trigger_point, Int32 stop_before_reverse_timer, Byte untension_reverse_off_time,
                            Byte untension_reverse_on_time, Int32 wait_for_motor_to_start
                            )
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Motor Set Limits";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_MOTOR_LIMITS;
            outdata[2] = motor_no;
            outdata[3] = (byte)(CurrentLimit >> 8);
            outdata[4] = (byte)(CurrentLimit & 0xFF);
            outdata[5] = (byte)(motor_delay_startup >> 8);
            outdata[6] = (byte)(motor_delay_startup & 0xFF);
            outdata[7] = (byte)(motor_delay_startup_down >> 8);
            outdata[8] = (byte)(motor_delay_startup_down & 0xFF);
            outdata[9] = reverse_run_pulses;
            outdata[10] = (byte)(runtime >> 8);
            outdata[11] = (byte)(runtime & 0xFF);
            outdata[12] = runtimer_trigger_point;
            outdata[13] = (byte)(stop_before_reverse_timer >> 8);
            outdata[14] = (byte)(stop_before_reverse_timer & 0xFF);
            outdata[15] = untension_reverse_off_time;
            outdata[16] = untension_reverse_on_time;
            outdata[17] = (byte)(wait_for_motor_to_start >> 8);
            outdata[18] = (byte)(wait_for_motor_to_start & 0xFF);

            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Same layout as Motor_Set_Limits for bytes 2-18, under its own command code, plus
        /// nose-gear delay in bytes 19-20 and main-gear delay in 21-22, so the report must be at
        /// least 24 bytes.
        /// </summary>
        public void Motor_Set_Limits2(byte motor_no, Int32 CurrentLimit, Int32 motor_delay_startup, Int32 motor_delay_startup_down,
            Byte reverse_run_pulses, Int32 runtime, Byte runtimer_trigger_point, Int32 stop_before_reverse_timer, Byte untension_reverse_off_time,
            Byte untension_reverse_on_time, Int32 wait_for_motor_to_start, int nosegear_delay, int maingear_delay)
        {
            byte[] outdata;

            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Motor Set Limits 2";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_MOTOR_LIMITS2;
            outdata[2] = motor_no;
            outdata[3] = (byte)(CurrentLimit >> 8);
            outdata[4] = (byte)(CurrentLimit & 0xFF);
            outdata[5] = (byte)(motor_delay_startup >> 8);
            outdata[6] = (byte)(motor_delay_startup & 0xFF);
            outdata[7] = (byte)(motor_delay_startup_down >> 8);
            outdata[8] = (byte)(motor_delay_startup_down & 0xFF);
            outdata[9] = reverse_run_pulses;
            outdata[10] = (byte)(runtime >> 8);
            outdata[11] = (byte)(runtime & 0xFF);
            outdata[12] = runtimer_trigger_point;
            outdata[13] = (byte)(stop_before_reverse_timer >> 8);
            outdata[14] = (byte)(stop_before_reverse_timer & 0xFF);
            outdata[15] = untension_reverse_off_time;
            outdata[16] = untension_reverse_on_time;
            outdata[17] = (byte)(wait_for_motor_to_start >> 8);
            outdata[18] = (byte)(wait_for_motor_to_start & 0xFF);
            outdata[19] = (byte)(nosegear_delay >> 8);
            outdata[20] = (byte)(nosegear_delay & 0xFF);
            outdata[21] = (byte)(maingear_delay >> 8);
            outdata[22] = (byte)(maingear_delay & 0xFF);

            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Requests one servo sequence by servo and sequence number, decodes the reply, raises
        /// ServoSeqReceivedEvent and returns that same object. It returns null when not connected,
        /// when comms are not allowed, or when the reply is missing or under 63 bytes.
        /// </summary>
        public ServoSequenceEventArg Read_Servo_Sequence(byte servo_no, byte seq_no)
        {
            HidDeviceData reply;
            byte[] outdata;
            ServoSequenceEventArg e1;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Read Servo Sequence";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return null;

            if (!bDeviceCommsAllowed) return null;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_READ_SEQ_PARAMS;
            outdata[2] = servo_no;
            outdata[3] = seq_no;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if(reply == null) return null;
            else if(reply.Data.Length < 63) return null;
            e1 = new ServoSequenceEventArg();
            // Servo and sequence numbers come from the reply rather than the arguments, so the
            // result shows what the controller answered.
            e1.servo_no = reply.Data[2];
            e1.seq_no = reply.Data[3];
            e1.active = reply.Data[4];
            e1.direction = reply.Data[5];
            // High byte times 256 plus low byte: 0x05, 0xDC gives 1500.
            e1.ep_max = reply.Data[6] * 256 + reply.Data[7];
            e1.ep_min = reply.Data[8] * 256 + reply.Data[9];
            e1.seq_start = reply.Data[10] * 256 + reply.Data[11];
            e1.seq_end = reply.Data[12] * 256 + reply.Data[13];
            // Seven four-byte floats sit back to back in bytes 14-41, each decoded most
            // significant byte first; normal_config follows in byte 42.
            e1.f_seq_length = BytesToFloat(reply.Data[14], reply.Data[15], reply.Data[16], reply.Data[17]);
            e1.f_ep_max = BytesToFloat(reply.Data[18], reply.Data[19], reply.Data[20], reply.Data[21]);
            e1.f_ep_min = BytesToFloat(reply.Data[22], reply.Data[23], reply.Data[24], reply.Data[25]);
            e1.f_ep_max_tx = BytesToFloat(reply.Data[26], reply.Data[27], reply.Data[28], reply.Data[29]);
            e1.f_ep_min_tx = BytesToFloat(reply.Data[30], reply.Data[31], reply.Data[32], reply.Data[33]);
            e1.f_seq_start = BytesToFloat(reply.Data[34], reply.Data[35], reply.Data[36], reply.Data[37]);
            e1.f_seq_delta = BytesToFloat(reply.Data[38], reply.Data[39], reply.Data[40], reply.Data[41]);
            e1.normal_config = reply.Data[42];
            // Handlers run before the return and receive the very object the caller gets back, so
            // any change they make shows in the return value.
            RaiseServoSeqReceivedEvent(e1);

            return(e1);
        }
        /// <summary>
        /// Command code only, the motor counterpart of Servo_Clear_All_Settings.
        /// </summary>
        public void Motor_Clear_All_Settings()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Motor Clear All Settings";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_MOTOR_CLEAR_ALL_SETTINGS;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Polls live motor and servo status: writes COMMAND_GET_SERVO_MOTOR_INFO, reads one reply,
        /// fills MotorDetailsEventArg, raises MotorDetailsReceivedEvent and returns the raw reply
        /// for callers that decode further. It raises no debug callback and returns null when a
        /// guard fails or the reply is missing or short.
        /// </summary>
        public HidDeviceData Motor_Get_Details()
        {
            HidDeviceData reply;
            byte[] outdata;

            if (!bDeviceIsConnected) return null;

            if (!bDeviceCommsAllowed) return null;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_GET_SERVO_MOTOR_INFO;
            HidDevice.Write(outdata, 2000);
            // The 100 is a read timeout in milliseconds; every other reader here calls Read with
            // no argument.
            reply = HidDevice.Read(100);
            if (reply == null) return null;
            else if (reply.Data.Length < 63) return null;

            MotorDetailsEventArg e = new MotorDetailsEventArg();
            // Bytes 2-7 hold the three motor currents as raw 16-bit counts; vin and vout follow in
            // 8-11 and the eight servo bytes in 12-19.
            e.motor1_current = (reply.Data[2] * 256 + reply.Data[3]);
            e.motor2_current = (reply.Data[4] * 256 + reply.Data[5]);
            e.motor3_current = (reply.Data[6] * 256 + reply.Data[7]);
            e.vin = reply.Data[8] * 256 + reply.Data[9];
            e.vout = reply.Data[10] * 256 + reply.Data[11];
            e.servo0 = reply.Data[12];
            e.servo1 = reply.Data[13];
            e.servo2 = reply.Data[14];
            e.servo3 = reply.Data[15];
            e.servo4 = reply.Data[16];
            e.servo5 = reply.Data[17];
            e.servo6 = reply.Data[18];
            e.servo7 = reply.Data[19];
            // a starts at byte 21, so byte 20 is skipped; gear position is at 25-26, direction at
            // 27 and stick position at 30-31.
            e.a = reply.Data[21]*256 + reply.Data[22];
            e.b = reply.Data[23]*256 + reply.Data[24];
            e.gear_pos = (reply.Data[25] * 256 + reply.Data[26]);
            e.stick_pos = (reply.Data[30] * 256 + reply.Data[31]);
            e.stick_mode = reply.Data[51];
            e.direction = reply.Data[27];
            // Bytes 32-43 hold six 16-bit timers, first the three motorN_timer values and then the
            // three timer_motorN values; fail reasons follow in 47-49 and state bytes run from 52
            // to 62.
            e.motor1_timer = (reply.Data[32] * 256 + reply.Data[33]);
            e.motor2_timer = (reply.Data[34] * 256 + reply.Data[35]);
            e.motor3_timer = (reply.Data[36] * 256 + reply.Data[37]);
            e.timer_motor1 = (reply.Data[38] * 256 + reply.Data[39]);
            e.timer_motor2 = (reply.Data[40] * 256 + reply.Data[41]);
            e.timer_motor3 = (reply.Data[42] * 256 + reply.Data[43]);
            e.motor_fail_reason1 = reply.Data[47];
            e.motor_fail_reason2 = reply.Data[48];
            e.motor_fail_reason3 = reply.Data[49];
            e.seq_pos = reply.Data[52];
            e.mstate1 = reply.Data[53];
            e.mstate2 = reply.Data[54];
            e.mstate3 = reply.Data[55];
            e.seq_complete = reply.Data[56];
            e.msth1 = reply.Data[57];
            e.msth2 = reply.Data[58];
            e.msth3 = reply.Data[59];
            e.seq_end_1 = reply.Data[60];
            e.seq_end_2 = reply.Data[61];
            e.seq_end_3 = reply.Data[62];
            e.stick_mode = reply.Data[63];
            RaiseMotorDetailsReceivedEvent(e);

            return (reply);
        }

        /// <summary>
        /// Sends a 16-bit timer value high byte first, so 300 goes out as 0x01, 0x2C.
        /// </summary>
        public void Timer_Set(Int32 tm)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Timer";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return;

            if (!bDeviceCommsAllowed) return;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_TIMER;
            outdata[2] = (byte)(tm >> 8);
            outdata[3] = (byte)(tm & 0xFF);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Same 16-bit encoding as Timer_Set, under COMMAND_SET_MAX_TIMER.
        /// </summary>
        public void Timer_Set_MaxTime(Int32 max_time)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Max Time";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_MAX_TIMER;
            outdata[2] = (byte)(max_time >> 8);
            outdata[3] = (byte)(max_time & 0xFF);
            HidDevice.Write(outdata, 2000);
        }
        /// <summary>
        /// Returns the motor's 16-bit timer (0-65535), or -1 when not connected, not allowed, or
        /// when the reply is missing or short; a real reply cannot produce -1, so the two cases
        /// cannot be confused.
        /// </summary>
        public int Timer_Get(byte motor)
        {
            HidDeviceData reply;
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Get Timer";
                RaiseFunctionCallbackEvent(e);
            }

            if (!bDeviceIsConnected) return -1;

            if (!bDeviceCommsAllowed) return -1;

            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_TIMER_GET;
            outdata[2] = motor;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return -1;
            else if (reply.Data.Length < 63) return -1;
            // Bytes 0x01, 0x2C give 300.
            return (reply.Data[2] * 256 + reply.Data[3]);
        }

        /// <summary>
        /// Command code only; bytes 2 onward stay 0.
        /// </summary>
        public void Timer_Set_Seq_To_Beginning()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Seq To Bewginning";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SEQ_TO_BEG;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Sends only the command code and reads nothing back, so the caller gets no confirmation;
        /// SaveConfig works the same way.
        /// </summary>
        public void LoadConfig()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Load Config";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_LOAD_CONFIG;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// The bool becomes byte 2: true is sent as 1 and false as 0.
        /// </summary>
        public void SetConfig(bool valid)
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Set Config";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_CONFIG;
            if (valid) outdata[2] = 1;
            else outdata[2] = 0;
            HidDevice.Write(outdata, 2000);
        }

        public void SaveConfig()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Save Config";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SAVE_CONFIG;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Returns 1 only when reply byte 2 is exactly 1. Any other byte, a failed guard, or a
        /// missing or short reply all return 0, so 0 cannot tell a failure apart from a not-valid
        /// answer.
        /// </summary>
        public byte GetValidConfig()
        {
            HidDeviceData reply;
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "Get Valid Config";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return 0;
            if (!bDeviceCommsAllowed) return 0;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_CONFIG_VALID;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return 0;
            else if (reply.Data.Length < 63) return 0;

            if (reply.Data[2] == 1) return 1;
            else return 0;
        }

        /// <summary>
        /// Command code only, with no parameters or reply; PWMDisable is the matching off command.
        /// </summary>
        public void PWMEnable()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "PWM Enable";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_ENABLE_PWMS;
           HidDevice.Write(outdata, 2000);
        }

        public void PWMDisable()
        {
            byte[] outdata;
            if (debug)
            {
                FunctionCallbackEventArg e = new FunctionCallbackEventArg();
                e.s = "PWM Disable";
                RaiseFunctionCallbackEvent(e);
            }
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_DISABLE_PWMS;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Returns null when not connected. Otherwise it returns an object that starts at zero with
        /// an empty SW_Release and is filled only when a full reply arrives, so a failed read still
        /// returns zeros. It does not test bDeviceCommsAllowed and raises no debug callback.
        /// </summary>
        public HW_SW_Details GetHWSWDetails()
        {
            if (!bDeviceIsConnected) return null;
            HidDeviceData reply;
            byte[] outdata;
            HW_SW_Details details = new HW_SW_Details();
            details.HW_Major = 0;
            details.HW_Minor = 0;
            details.SW_Major = 0;
            details.SW_Minor = 0;
            details.SW_Release = "";

            if (!bDeviceIsConnected) return (details);
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_GET_VERSIONS;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return (details);
            else if (reply.Data.Length < 63) return (details);

            // Four 16-bit version numbers come from bytes 2-9; bytes 0x00, 0x02, 0x00, 0x01 give
            // HW 2.1 through Get_HW.
            details.HW_Major = reply.Data[2] * 256 + reply.Data[3];
            details.HW_Minor = reply.Data[4] * 256 + reply.Data[5];
            details.SW_Major = reply.Data[6] * 256 + reply.Data[7];
            details.SW_Minor = reply.Data[8] * 256 + reply.Data[9];
            // The serial comes from bytes 20-21, right after the ten release-text bytes.
            details.serial = reply.Data[20] * 256 + reply.Data[21];
            String a = "";
            // Builds the release text from bytes 10-19, keeping only codes 32 to 122 (space
            // through lower-case z). Other bytes, such as 0 padding, are skipped rather than
            // ending the string, so characters after a gap still join up.
            for (int i = 0; i < 10; i++)
            {
                byte ch = reply.Data[10 + i];
                if ((ch >= 32) && (ch <= 122))
                    a += Convert.ToChar(ch).ToString();
            }
            details.SW_Release = a;

            return (details);
        }

        /// <summary>
        /// Returns null when not connected; otherwise a Type_Details whose iType is reply byte 2,
        /// or 0 when the reply is missing or short. Like GetHWSWDetails, it does not test
        /// bDeviceCommsAllowed and raises no event.
        /// </summary>
        public Type_Details GetControllerType()
        {
            if (!bDeviceIsConnected) return null;
            HidDeviceData reply;
            byte[] outdata;
            Type_Details details = new Type_Details();
            details.iType = 0;

            if (!bDeviceIsConnected) return (details);
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_GET_TYPE;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return (details);
            else if (reply.Data.Length < 63) return (details);

            // The raw byte is stored unchanged; Get_Type maps 0-4 to names and resets any other
            // value to 0.
            details.iType = reply.Data[2];
            return (details);
        }

        /// <summary>
        /// Sends the serial as 16 bits, high byte first; GetHWSWDetails reads it back from reply
        /// bytes 20-21. Neither this method nor any method after it raises a debug callback.
        /// </summary>
        public void SetSerial(Int32 serial)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_SERIAL_NUMBER;
            outdata[2] = (byte)(serial >> 8);
            outdata[3] = (byte)(serial & 0xff);
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Sends one sequence byte in byte 2.
        /// </summary>
        public void Set_Stick_Seq(byte seq)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_STICK_SEQ;
            outdata[2] = seq;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Gear-up door actions: action goes in byte 2 and the six gNdN bytes in 3-8, the same
        /// order that GetCustomSettings reads back from reply bytes 2-8.
        /// </summary>
        public void SetCustomSettingsGearDoor_GearGoingUp(byte action, byte g1d1,
                                                        byte g1d2, byte g2d1, byte g2d2,
                                                        byte g3d1, byte g3d2)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_GEARDOOR_ACTIONS_UP;
            outdata[2] = action; // Doors open/closed
            outdata[3] = g1d1;
            outdata[4] = g1d2;
            outdata[5] = g2d1;
            outdata[6] = g2d2;
            outdata[7] = g3d1;
            outdata[8] = g3d2;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Mirror of the gear-up setter under COMMAND_SET_GEARDOOR_ACTIONS_DOWN; GetCustomSettings
        /// reads these back from reply bytes 9-15.
        /// </summary>
        public void SetCustomSettingsGearDoor_GearGoingDown(byte action, byte g1d1,
                                                        byte g1d2, byte g2d1, byte g2d2,
                                                        byte g3d1, byte g3d2)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_GEARDOOR_ACTIONS_DOWN;
            outdata[2] = action; // Doors open/closed
            outdata[3] = g1d1;
            outdata[4] = g1d2;
            outdata[5] = g2d1;
            outdata[6] = g2d2;
            outdata[7] = g3d1;
            outdata[8] = g3d2;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Sends one action byte; GetCustomSettings reports gear_link from reply byte 18.
        /// </summary>
        public void SetGearActionsGearLink(byte action)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_GEAR_ACTIONS_GEAR_LINK;
            outdata[2] = action;
            HidDevice.Write(outdata, 2000);

        }

        /// <summary>
        /// Motor number goes in byte 2 and reason in byte 3; Motor_Get_Details reports fail reasons
        /// for three motors in reply bytes 47-49.
        /// </summary>
        public void SetMotorFailReason(byte motor, byte reason)
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_SET_MOTOR_FAIL_REASON;
            outdata[2] = motor;
            outdata[3] = reason;
            HidDevice.Write(outdata, 2000);
        }

        /// <summary>
        /// Reads the second debug block and raises ServoDebug2Event with a 3-by-8 grid of 16-bit
        /// values. Nothing is returned, and a missing or short reply produces no event.
        /// </summary>
        public void Servo_Get_Debug2Info()
        {
            if (!bDeviceIsConnected) return;
            if (!bDeviceCommsAllowed) return;
            HidDeviceData reply;
            byte[] outdata;
            // Byte counters are enough because i stays below 3 and j below 8.
            byte i, j;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_DEBUG_INFO2;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return;
            else if (reply.Data.Length < 63) return;
            ServoDebug2EventArg e = new ServoDebug2EventArg();

            e.values = new int[3, 8];
            for (i = 0; i < 3; i++)
                for (j = 0; j < 8; j++)
                {
                    // Each row spans 16 bytes starting at byte 2: entry [i, j] uses bytes i*16 +
                    // j*2 + 2 and the one after. So [1, 0] reads bytes 18-19 and the last entry
                    // [2, 7] reads 48-49.
                    e.values[i, j] = reply.Data[i * 16 + j * 2 + 2] * 256 + reply.Data[i * 16 + j * 2 + 3];
                }
            RaiseServoDebug2Event(e);
        }

        /// <summary>
        /// Reads the gear-action settings, raises CustomSettingsReceivedEvent with the decoded
        /// fields and returns the raw reply; it returns null when a guard fails or the reply is
        /// missing or short.
        /// </summary>
        public HidDeviceData GetCustomSettings()
        {
            if (!bDeviceIsConnected) return null;
            if (!bDeviceCommsAllowed) return null;
            HidDeviceData reply;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_READ_GEAR_ACTIONS_GEAR_UP_DOWN;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return null;
            else if (reply.Data.Length < 63) return null;
            CustomSettingsEventArg e = new CustomSettingsEventArg();

            e.ga_up_type = reply.Data[2];
            e.ga_up_g1d1 = reply.Data[3];
            e.ga_up_g1d2 = reply.Data[4];
            e.ga_up_g2d1 = reply.Data[5];
            e.ga_up_g2d2 = reply.Data[6];
            e.ga_up_g3d1 = reply.Data[7];
            e.ga_up_g3d2 = reply.Data[8];

            // Down actions use the same seven-byte shape as the up actions, shifted by seven
            // bytes; bytes 16-17 are not decoded.
            e.ga_down_type = reply.Data[9];
            e.ga_down_g1d1 = reply.Data[10];
            e.ga_down_g1d2 = reply.Data[11];
            e.ga_down_g2d1 = reply.Data[12];
            e.ga_down_g2d2 = reply.Data[13];
            e.ga_down_g3d1 = reply.Data[14];
            e.ga_down_g3d2 = reply.Data[15];
            e.gear_link = reply.Data[18];

            // Frame rate is 16 bits from bytes 19-20, so 0x00, 0x32 gives 50.
            e.frame_rate = reply.Data[19] * 256 + reply.Data[20];

            RaiseCustomSettingsReceivedEvent(e);
            return (reply);
        }

        /// <summary>
        /// Reads one motor's stored parameters, raises MotorParamsReceivedEvent and returns the raw
        /// reply; it returns null when a guard fails or the reply is missing or short.
        /// </summary>
        public HidDeviceData ReadMotorParams(byte motor)
        {
            if (!bDeviceIsConnected) return null;
            if (!bDeviceCommsAllowed) return null;
            HidDeviceData reply;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_READ_MOTOR_PARAMS;
            outdata[2] = motor;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return null;
            else if (reply.Data.Length < 63) return null;

            MotorParamsEventArg e = new MotorParamsEventArg();
            e.motor = motor;
            // Up settings fill bytes 2-17, the read-only status values 18-26, down settings 27-31,
            // and the down current limit sits last in 32-33.
            e.up_cl = reply.Data[2] * 256 + reply.Data[3];
            e.runtime = reply.Data[4] * 256 + reply.Data[5];
            e.wait_for_motor_to_start = reply.Data[6] * 256 + reply.Data[7];
            e.runtime_trigger_point = reply.Data[8];
            e.up_stop_before_reverse_timer = reply.Data[9] * 256 + reply.Data[10];
            e.up_untention_rev_off_time = reply.Data[11];
            e.up_untention_rev_on_time = reply.Data[12];
            e.motor_delay_startup = reply.Data[13] * 256 + reply.Data[14];
            e.motor_delay_startdown = reply.Data[15] * 256 + reply.Data[16];
            e.up_rev_run_pulses = reply.Data[17];
            e.sos = reply.Data[18] * 256 + reply.Data[19];
            e.eos = reply.Data[20] * 256 + reply.Data[21];
            e.sl = reply.Data[22] * 256 + reply.Data[23];
            e.direction = reply.Data[24];
            e.opampoffset = reply.Data[25] * 256 + reply.Data[26];
            e.down_stop_before_reverse_timer = reply.Data[27] * 256 + reply.Data[28];
            e.down_untention_rev_off_time = reply.Data[29];
            e.down_untention_rev_on_time = reply.Data[30];
            e.down_rev_run_pulses = reply.Data[31];
            e.down_cl = reply.Data[32]*256+reply.Data[33];

            RaiseMotorParamsReceivedEvent(e);
            return (reply);
        }
        /// <summary>
        /// Only fetches the reply: no fields are decoded and no event is raised, so the caller
        /// reads what it needs from the returned data. It returns null when a guard fails or the
        /// reply is missing or short.
        /// </summary>
        public HidDeviceData ReadSrvNormConf()
        {
            if (!bDeviceIsConnected) return null;
            if (!bDeviceCommsAllowed) return null;
            HidDeviceData reply;
            byte[] outdata;
            outdata = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            outdata[0] = 0;
            outdata[1] = (byte)USBCMD.COMMAND_READ_SRV_NORMCONF;
            HidDevice.Write(outdata, 2000);
            reply = HidDevice.Read();
            if (reply == null) return null;
            else if (reply.Data.Length < 63) return null;

            
            return (reply);
        }
    }
}
