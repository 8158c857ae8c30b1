using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Remoting.Messaging;
using HIDLibrary;

namespace RALRIRO
{
    public partial class Form1 : Form
    {
        #region Delegates
        // for auto loading of saved configs
        public delegate void AutoLoadConfig(object sender, EventArgs e);
        // for autor-storing of data and populating of GUI
        public delegate void DataAdd(object sender, DataAddEventArgs e);
        public delegate void GearConfigChanged(object sender, EventArgs e);
        public delegate void Form1Update(object sender, EventArgs e);        // to call UpdateUI in non-method code
        public delegate void CustomSettingsUpdate(object sender, EventArgs e);
        public delegate void UpdateGearDropDown(object sender, EventArgs e);
        public delegate void BatVoltage(object sender, BVEventArgs e);
        public delegate void ServoEndpoint(object sender, ServoEndpointEventArg e);
        public delegate void HardwareSpecificFucntions(object sender, EventArgs e);
        public delegate void LoadProfileSettings(object sender, EventArgs e);
        public delegate void ConfigLoaded(object sender, ConfigLoadEventArgs e);      // to tell lower level code the config was loaded
        public delegate void HWSWDetailsReceived(object sender, EventArgs e);
        public delegate void GearMovementStatus(object sender, GearMovementStatusEventArgs e);
        #endregion

        #region Class and Enumeration Defines
        // these help cut down on typing and make the whole thing easier
        public class DataAddEventArgs : EventArgs
        {
            public HidDeviceData InData;
        }

        public class BVEventArgs : EventArgs
        {
            public double bv;
        }

        public class ServoEndpointEventArg : EventArgs
        {
            public byte servo_no;
        }

        public class ConfigLoadEventArgs : EventArgs
        {
            public ConfigLoadResults clr;
        }

        public class GearMovementStatusEventArgs : EventArgs
        {
            public byte status;
        }

        public static byte SERVO_MODE_STICK = 0;
        public static byte SERVO_MODE_USB = 1;

        /// <summary>
        /// Same green as C2 but with alpha 40 instead of 255, giving a faint tint rather than a
        /// solid colour.
        /// </summary>
        public static Color C1 = Color.FromArgb(40, 130, 201, 58);
        public static Color C2 = Color.FromArgb(255, 130, 201, 58);
        public static Color C3 = Color.White;

        public static int SLIDER_OPEN = 0;
        public static int SLIDER_CLOSED = 1;

        public enum ConfigLoadResults
        {
            ConfigLoaded = 0,
            ConfigNotLoaded = 1,
            NewConfigCreated = 2,
            ConfigLoadedNoDefaults = 3,             // when upgrading code, sometimes adding a new variable does no write a valid setting, we will handle it here
            GearTypeConfig = 4,
        }

        public class gear_current_info
        {
            public const int bsize = 2000;
            public double current;
            public double max_current_up;
            public double avg_current_up;
            public double max_current_down;
            public double avg_current_down;
            public double[] avg_up; // uncorrected for led currents
            public double[] avg_down; // uncorrected for lec currents
            public Int64[] time_up;
            public Int64[] time_down;
            public int up_cnt;
            public int down_cnt;
            public int time_cnt;
            public Stopwatch stw;

            public gear_current_info()
            {
                avg_up = new double[bsize];
                avg_down = new double[bsize];
                time_up = new Int64[bsize];
                time_down = new Int64[bsize];
            }

            /// <summary>
            /// Zeroes avg_up and avg_down in slots 0 to 1997 and rewinds both counts. The time
            /// arrays and the stopwatch are left as they are.
            /// </summary>
            public void clear()
            {
                for (int i = 0; i < 1998; i++)
                {
                    avg_up[i] = 0;
                    avg_down[i] = 0;
                }
                max_current_up = 0;
                avg_current_up = 0;
                max_current_down = 0;
                avg_current_down = 0;
                up_cnt = 0;
                down_cnt = 0;
            }

            /// <summary>
            /// Leaves the stopwatch stopped, so the next add_sample restarts timing from 0 instead
            /// of counting the idle gap.
            /// </summary>
            public void STWReset()
            {
                if (stw != null)
                {
                    stw.Stop();
                    stw.Reset();
                }
            }

            /// <summary>
            /// Logs one current sample with the milliseconds since the previous sample. Only up ==
            /// 1 goes to the up buffers; any other value goes to the down buffers. The return value
            /// is always 0.
            /// </summary>
            public double add_sample(double s, int up)
            {
                double return_value = 0;
                Int64 diff = 0;

                if (stw == null)
                    stw = new Stopwatch();
                // A stopped or reset stopwatch is only started here, so the first sample after
                // creation or STWReset records an interval of 0 ms.
                if (!stw.IsRunning)
                {
                    stw.Start();                // not sure if we should be doing this the first of not
                }
                else
                {
                    // Stop, read and restart so each stored time is the gap between this sample
                    // and the previous one, shared across the up and down buffers.
                    stw.Stop();
                    diff = stw.ElapsedMilliseconds;
                    stw.Reset();
                    stw.Start();
                }

                if(up == 1)
                {
                    time_up[up_cnt] = diff;
                    avg_up[up_cnt++] = s;
                    // Once the count reaches bsize - 1 (1999), it is held at 1998. Every later
                    // sample overwrites slot 1998, so the index never reaches 1999.
                    if (up_cnt >= (bsize - 1))
                    {
                        up_cnt = bsize - 2;
                        return return_value;
                    }
                }
                else   // down
                {
                    time_down[down_cnt] = diff;
                    avg_down[down_cnt++] = s;
                    // Same clamp as the up buffer: past 1998 samples, the newest one keeps
                    // replacing slot 1998.
                    if (down_cnt >= (bsize - 1))
                    {
                        down_cnt = bsize - 2;
                    }
                }

                return return_value;
            }
        }

        public enum SEQ_UPDATE
        {
            MOTORS = 0,
            SERVOS = 1,
            STEERING = 2,
            FRAMERATE = 3,
            CUSTOM = 4,
        }

        // this is used to provide a platform independent way to update the GUI from a thread
        public static class ThreadHelperClass
        {
            delegate void SetTextCallback(Form f, Control ctrl, string text);

            // use this when updating GUI elements from non-GUI threads, prevents InvalidOperatinExceptions                                                
            public static void SetText(Form form, Control ctrl, string text)
            {
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (ctrl.InvokeRequired)
                {
                    // Invoke blocks until the UI thread runs SetText again. There InvokeRequired
                    // is false, so the text is set directly.
                    SetTextCallback d = new SetTextCallback(SetText);
                    form.Invoke(d, new object[] { form, ctrl, text });
                }
                else
                {
                    ctrl.Text = text;
                }
            }
        }

        #endregion
    }
}
