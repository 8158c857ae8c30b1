/*
 * Holds the form's shared state and the handlers that copy controller replies into the conf model
 * and onto the live displays. Each USB reply type has its own handler: the 0x23 poll refreshes
 * failure codes, current samples, labels and bars, and the other replies fill steering servos,
 * gear door settings, servo sequences and motor parameters in conf. Motors, current labels and
 * timer channels share one index order: 0 nose gear, 1 left main gear, 2 right main gear. The
 * status bar handler moves itself onto the UI thread before it touches any control.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RALRIRO
{
    /// <summary>
    /// The failure codes the controller reports per motor (0x23 reply bytes 47-49) that show the
    /// gear error markers.
    /// </summary>
    public enum TCODES : byte { M_CURRENT = 3, M_STALL = 6, M_TIMEDOUT = 7 }

    public enum OPENCLOSED_SETTING : byte { OP_CL, CL_OP, ERROR }

    public enum HELPER_ERRORS : byte { GEAR_SEQ_PASSED, GEAR_SEQ_FAIL_GD_NO_ACTION, GEAR_SEQ_FAIL_GD_CUSTOM_ACTION, GEAR_SEQ_FAIL_GD_DEF_ACTION }

    public partial class Form1
    {
        #region Fields

        USB usb;
        ConfigDL5XX conf;
        HelpFunctions helpFunctions;
        USBDebugList usbdl;
        CloudFiles cf;
        USB.DEVICE_TYPE device_type;

        // Read by InitializeComponent before the constructor body runs: the pause between USB
        // commands, the refresh interval and a few layout values.
        byte offset = 10;
        /// <summary>
        /// Display names for the three gears, in the same order as motor indexes 0, 1 and 2.
        /// </summary>
        string strNG = "Nose Gear / Tail Wheel";
        string strMGL = "Main Gear Left";
        string strMGR = "Main Gear Right";

        string ControllerConfigDirectory, GearConfigDirectory, gearfilename, guid;
        string device_insert_removed_text, hw_text, sw_text, sw_type_text;
        string ftp_path_add = "";
        string config_auto_load_file_name;
        // The profile shown on the Gear Profiles Info tab.
        ConfigDL5XX.gearsettings gearsettings;

        bool all_blocked, ui_init, config_file_loading, config_valid, config_downloaded;
        bool ConfigHasBeenSaved, bConfigHasBeenLoaded, bSomeConfigSettingsHaveChanged;
        bool config_from_controller_has_been_loaded, config_file_auto_load;
        // Every settings group counts as unsent until it has gone to a controller.
        bool SteeringSettingsHaveChanged = true, FrameRatesHaveChanged = true, CustomSettingsHaveChanged = true;
        bool seq_timebar_ready, busy_downloading, allow_overwrite_config;
        bool bMouseDownActive, show_ocnce_servo_adjustment_window, flag1, flag2, trackbar_selected;
        int download_body_count;

        /// <summary>
        /// One entry per motor index 0-2; the 0x23 handler adds a current sample to it only at
        /// sequence positions 1 and 2.
        /// </summary>
        gear_current_info[] cc_gear;
        DateTime filesaved;
        int fileversion_major, fileversion_minor, fileversion_max_major, fileversion_max_minor, fileversion_min_major, fileversion_min_minor;
        Font font1, font2;
        byte[,] state_buffer, state_counter_buffer;
        TabPage debugpage, debugpage2;

        Color gearbuttoncolor;
        int gearbuttonflag;
        // The Move button of the servo being adjusted.
        FButton first_move_button, next_move_button;
        // Open (0) or closed (1) end of the servo being adjusted.
        Slider2 sl1 = new Slider2();

        #endregion

        #region Events

        public event HWSWDetailsReceived HWSWDetailsReceivedEvent;
        public event ServoEndpoint ServoEndpointEvent;
        public event Form1Update Form1UpdateEvent;
        public event CustomSettingsUpdate CustomSettingsUpdateEvent;
        public event BatVoltage BatVoltageEvent;
        public event GearMovementStatus GearMovementStatusEvent;

        /// <summary>
        /// With no subscriber the event is skipped, so raising it is always allowed.
        /// </summary>
        protected virtual void RaiseHWSWDetailsReceivedEvent(EventArgs e)
        {
            if (HWSWDetailsReceivedEvent != null)
                HWSWDetailsReceivedEvent(this, e);
        }

        protected virtual void RaiseForm1UpdateEvent(EventArgs e)
        {
            if (Form1UpdateEvent != null)
                Form1UpdateEvent(this, e);
        }

        protected virtual void RaiseGearMovementStatusEvent(GearMovementStatusEventArgs e)
        {
            if (GearMovementStatusEvent != null)
                GearMovementStatusEvent(this, e);
        }

        #endregion

        /// <summary>Whether commands may go to the connected controller; set by the supported-controller check.</summary>
        public bool UsbCommsAllowed
        {
            // Reads and writes go straight through to usb, so usb must be assigned before this
            // property is used.
            get { return usb.bDeviceCommsAllowed; }
            set { usb.bDeviceCommsAllowed = value; }
        }

        /// <summary>
        /// Blocks for ms milliseconds between USB commands. It pumps no messages: callers run
        /// Application.DoEvents themselves where re-entry is allowed.
        /// </summary>
        public void Sleep(int ms)
        {
            Thread.Sleep(ms);
        }

        private void SoftwareMessage(string model, int hw_major, int hw_minor, int sw_major, int sw_minor, int req_major, int req_minor)
        {
            // Only shows the warning; it changes no state and does not decide whether the firmware
            // is too old.
            MessageBox.Show("Your " + model + " (HW " + hw_major + "." + hw_minor + ") runs firmware " + sw_major + "." + sw_minor +
                ".\n\rThis program needs firmware " + req_major + "." + req_minor + " or newer, so the controller stays locked.\n\rUpdate the controller through the Flash program provided.",
                "Firmware Update Needed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // "Servo Move" and "Sequence Info" share one spot on the first tab.
        private void SetGB_ServoInfo(bool b)
        {
            groupBoxB_SM.Visible = b;
        }

        private void SetGB_SeqInfo(bool b)
        {
            groupBoxB_SI.Visible = b;
        }

        #region USB events

        private void Usb_DeviceTypeEvent(object sender, USB.TypeEventArgs e)
        {
            // Caches the reported device type so later code can read it without asking the
            // controller again.
            device_type = e.type;
        }

        /// <summary>The 0x23 poll: gear state, failures, currents, voltages and outputs.</summary>
        private void usb_MotorDetailsReceivedEvent(object sender, USB.MotorDetailsEventArg e)
        {
            // Failure codes and currents are both built in motor order, so fail[m] and amps[m]
            // belong to motor m.
            byte[] fail = { e.motor_fail_reason1, e.motor_fail_reason2, e.motor_fail_reason3 };
            // Each raw count is scaled by 0.007 to give amps: a reading of 100 becomes 0.70 A and
            // 143 becomes 1.001 A.
            double[] amps = { e.motor1_current * 0.007, e.motor2_current * 0.007, e.motor3_current * 0.007 };
            // SeqPos is stored before the loop, so the error click handlers later read the same
            // position that chose Up or Down here.
            conf.controller.SeqPos = e.seq_pos;
            for (int m = 0; m < 3; m++)
            {
                // Positions 1 and 3 are the retract side, as SetGearString reads them.
                if (e.seq_pos == 1 || e.seq_pos == 3)
                    conf.motors.motors[m].FailReasonUp = fail[m];
                else
                    conf.motors.motors[m].FailReasonDown = fail[m];
                // Only positions 1 and 2 are sampled. The second argument is 1 for position 1
                // (retract side) and 0 for position 2, so samples from the two directions stay
                // apart.
                if (e.seq_pos == 1 || e.seq_pos == 2)
                    cc_gear[m].add_sample(amps[m], e.seq_pos == 1 ? 1 : 0);
            }
            // The run currents shown: lblM1B in the nose gear's box, lblM2B in the left main gear's,
            // lblM3B in the right main gear's.
            lblM1B.Text = amps[0].ToString("0.00") + "A";
            lblM2B.Text = amps[1].ToString("0.00") + "A";
            lblM3B.Text = amps[2].ToString("0.00") + "A";
            // Shows the raw sequence position number, not a name.
            label43.Text = e.seq_pos.ToString();
            // vin is divided by 1000 to give volts, so 12600 becomes 12.6. Nothing is computed
            // when no one is subscribed.
            if (BatVoltageEvent != null)
                BatVoltageEvent(this, new BVEventArgs { bv = e.vin / 1000.0 });
            // bars and outputs must keep the same length and order, because output i drives bar i.
            TimeBar[] bars = { tbServo0, tbServo1, tbServo2, tbServo3, tbServo4, tbServo5, tbServo6, tbServo7 };
            byte[] outputs = { e.servo0, e.servo1, e.servo2, e.servo3, e.servo4, e.servo5, e.servo6, e.servo7 };
            for (int i = 0; i < bars.Length; i++)
                bars[i].Value = outputs[i] - 128;
            // Integer division truncates toward zero: 2000 gives 100, 1000 gives -100 and 1502
            // gives 0.
            timeBarGear.Value = (e.stick_pos - 1500) / 5;
            // Channels 0-2 of timeBar2 follow the motor order.
            timeBar2.SetValue(0, e.motor1_timer);
            timeBar2.SetValue(1, e.motor2_timer);
            timeBar2.SetValue(2, e.motor3_timer);
        }

        private void Usb_SteeringServoSettingsEvent(object sender, USB.SteeringServoSettingsEventArg e)
        {
            // Servo 0 selects the nose gear servo. Any other value, not only 1, falls through to
            // the rudder servo.
            ConfigDL5XX.extraservos s = e.servo == 0 ? conf.other.NoseGearServo : conf.other.RudderServo;
            s.Reverse = e.rev;
            s.PositiveTravel = e.tpos;
            s.NegativeTravel = e.tneg;
            s.Trim = e.trim;
            s.TrimSign = e.trims;
            // Mode is written only for servo 1, so a reply for any other non-zero servo updates
            // the rudder's travel and trim but leaves its mode unchanged.
            if (e.servo == 1)
                conf.other.RudderServo.Mode = e.mode;
        }

        private void Usb_CustomSettingsReceivedEvent(object sender, USB.CustomSettingsEventArg e)
        {
            ConfigDL5XX.gear_going_up up = conf.geardoorsettings.GearUpSettings;
            ConfigDL5XX.gear_going_down down = conf.geardoorsettings.GearDownSettings;
            up.Type = e.ga_up_type;
            up.G1D1 = e.ga_up_g1d1; up.G1D2 = e.ga_up_g1d2; up.G2D1 = e.ga_up_g2d1;
            up.G2D2 = e.ga_up_g2d2; up.G3D1 = e.ga_up_g3d1; up.G3D2 = e.ga_up_g3d2;
            down.Type = e.ga_down_type;
            down.G1D1 = e.ga_down_g1d1; down.G1D2 = e.ga_down_g1d2; down.G2D1 = e.ga_down_g2d1;
            down.G2D2 = e.ga_down_g2d2; down.G3D1 = e.ga_down_g3d1; down.G3D2 = e.ga_down_g3d2;
            conf.geardoorsettings.GearLink = e.gear_link;
            // Every frame rate is cleared first, so only a match with the reported rate ends
            // active. If nothing matches, none stays active.
            conf.servos.DisableAllFramRates();
            // Every frame rate whose value equals the reported one is activated, so two entries
            // with the same rate would both end active.
            foreach (ConfigDL5XX.framerate f in FrameRates())
                if (f.GetFrameRate() == e.frame_rate)
                    f.Active = true;
        }

        /// <summary>
        /// Returns the six frame rate entries in a fixed order. The custom settings handler scans
        /// them in this order to find the reported rate.
        /// </summary>
        ConfigDL5XX.framerate[] FrameRates()
        {
            ConfigDL5XX.Servos s = conf.servos;
            return new ConfigDL5XX.framerate[] { s._frm12, s._frm15, s._frm18, s._frm21, s._frm25, s._frm35 };
        }

        private void Usb_ServoSeqReceivedEvent(object sender, USB.ServoSequenceEventArg e)
        {
            // Only servos 0-5 and sequences 0-1 are stored; any other reply is dropped without an
            // error.
            if (e.servo_no > 5 || e.seq_no > 1) return;
            ConfigDL5XX.servo s = conf.servos.servos[e.servo_no];
            ConfigDL5XX.sequence q = s.sequence[e.seq_no];
            q.Active = e.active;
            q.Direction = e.direction;
            q.TimerStartOfSequence = e.seq_start;
            q.TimerEndOfSequence = e.seq_end;
            q.PositionMaxPos = e.ep_max;
            q.PositionMaxNeg = e.ep_min;
            // These servo-level fields are rewritten by the reply for either sequence, so
            // whichever reply arrives last sets them.
            s.NormalConfig = e.normal_config;
            s.Open = e.ep_max;
            s.Closed = e.ep_min;
            // The first move goes in the servo's own direction; a zero-length move carries no runtime.
            if (e.seq_no == 0)
                s.Direction = e.direction;
            // A span that is zero or negative leaves the earlier Runtime in place. Otherwise the
            // span is divided by 1000 as a decimal, so a start of 1000 and an end of 3500 give
            // 2.5.
            if (e.seq_end > e.seq_start)
                s.Runtime = (e.seq_end - e.seq_start) / 1000m;
        }

        private void Usb_MotorParamsReceivedEvent(object sender, USB.MotorParamsEventArg e)
        {
            // Only motors 0-2 exist; replies for any other motor are ignored.
            if (e.motor > 2) return;
            ConfigDL5XX.motor m = conf.motors.motors[e.motor];
            ConfigDL5XX.gearsettings g = m.GearSettings;
            // Uses the same 0.007 scale as the live currents, but in decimal: a limit of 500
            // becomes 3.5 A.
            g.ExtendedSettingsUp.CurrentLimitAmps = e.up_cl * 0.007m;
            g.ExtendedSettingsUp.StopBeforeReverseTimer = e.up_stop_before_reverse_timer;
            g.ExtendedSettingsUp.UntentionReverseOffTime = e.up_untention_rev_off_time;
            g.ExtendedSettingsUp.UntentionReverseOnTime = e.up_untention_rev_on_time;
            g.ExtendedSettingsUp.ReverseRunPulses = e.up_rev_run_pulses;
            g.ExtendedSettingsDown.CurrentLimitAmps = e.down_cl * 0.007m;
            g.ExtendedSettingsDown.StopBeforeReverseTimer = e.down_stop_before_reverse_timer;
            g.ExtendedSettingsDown.UntentionReverseOffTime = e.down_untention_rev_off_time;
            g.ExtendedSettingsDown.UntentionReverseOnTime = e.down_untention_rev_on_time;
            g.ExtendedSettingsDown.ReverseRunPulses = e.down_rev_run_pulses;
            g.Runtime = e.runtime;
            g.WaitForMotorToStart = e.wait_for_motor_to_start;
            g.RunTimeTriggerPoint = e.runtime_trigger_point;
            m.MotorDelayStartUp = e.motor_delay_startup;
            m.MotorDelayStartDown = e.motor_delay_startdown;
        }

        #endregion

        #region Form events

        private void Form1_ServoEndpointEvent(object sender, ServoEndpointEventArg e)
        {
            // The number is stored first because SetColorEndPointBoxes is given that stored value.
            endpoint_servo_number = e.servo_no;
            SetColorEndPointBoxes(endpoint_servo_number);
        }

        /// <summary>Status bar: the action under way, the config file and the device.</summary>
        private void Form1_Form1UpdateEvent(object sender, EventArgs e)
        {
            // Device removal raises this from the HID callback, off the UI thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread without waiting for it. The
                // return stops the body from touching controls off that thread.
                BeginInvoke(new MethodInvoker(() => Form1_Form1UpdateEvent(sender, e)));
                return;
            }
            tsslAction.Text = action_text;
            ThreadProcSafe();
            // The device text changes only while a controller is connected and commands are
            // allowed; otherwise the earlier text stays.
            if (usb.bDeviceIsConnected && usb.bDeviceCommsAllowed)
                TSSL1Changed(null, null, "Device : " + conf.GetHWType(conf.HWType) + " " + hw_text + " " + sw_text + " Connected");
        }

        private void Form1_CustomSettingsUpdateEvent(object sender, EventArgs e)
        {
            // The flag is set before the update, so the custom settings count as unsent until they
            // are next sent to a controller.
            CustomSettingsHaveChanged = true;
            UpdateSequenceCustomSettings();
        }

        #endregion
    }
}
