/*
 * Builds timed servo and motor sequences for two channels, loads and saves controller
 * configurations from the connected controller or from .cxo XML files, and sends the forward and
 * reverse stick sequence commands. Set_Seq_G2 and Set_Seq_G3 chain steps end to end: each step's
 * times are written into conf, drawn on timeBar2 and sent through usb. Both load paths share the
 * flags bConfigHasBeenLoaded, allow_overwrite_config, config_downloaded and ui_init. While they
 * work they switch off the controls and tmrMonitor, and they wait for busy_downloading to clear
 * before calling DownloadBodyServos. LoadConfigFileClickBody calls LoadConfigFileBody, which asks
 * about overwriting the controller config before it opens any file.
 */
using System;
using System.IO;
using System.Runtime;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Configuration;
namespace RALRIRO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the step chain for timeBar2 channel 1 from servos 2 and 3 and motors[1]. type
        /// picks one of four layouts, and any other value returns 0. Every case takes its first
        /// start from tend and overwrites start_timer with it, so the chain starts at tend. Each
        /// later timed step starts at the previous end plus offset and lasts the servo's
        /// S2T()/S3T() or the motor Runtime. The return value is the end of the last step, so
        /// callers can chain another channel after it.
        /// </summary>
        private int Set_Seq_G2(int tstart, int tend, int sleep, int type, int offset)
        {
            int end_timer = tend;
            int start_timer = tstart;
            // The motor is read once here. The motor step runs only when Active is exactly 1;
            // otherwise the next servo step chains straight from the previous servo end.
            byte m2 = conf.motors.motors[1].Active;
            switch (type)
            {
                case 1:
                    // servo 2 - left gear door
                    // servo 3 - right gear door
                    // motor 2 - left gear

                    // retract left door
                    Sleep(sleep);
                    // Zero-length step: start and end both equal the incoming end, so later steps
                    // start from the same point and nothing is drawn on timeBar2 for it.
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[2].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[0].TimerEndOfSequence = end_timer;
                    // Zero-length steps pass 0 as the first argument and 1 as the last, while
                    // timed steps pass 1 and 0. They still record the times in sequence slot 0.
                    usb.Servo_Set_Sequence(0, conf.S2Idx, 0, conf.S2D, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 1);

                    // retract right door
                    Sleep(sleep);
                    start_timer = end_timer;
                    // In this case the right door's timed step follows the left one with no offset
                    // added. With tend = 1000 and S3T() = 200 it runs 1000 to 1200.
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S3Idx, 0, conf.S3D, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);

                    // run motor
                    if (m2 == 1)
                    {
                        Sleep(sleep);
                        // The motor step is offset after the door step. Continuing the example
                        // with offset = 50 and Runtime = 3000, it runs 1250 to 4250.
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[1].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(1, start_timer, end_timer, GearColor, true, strMGL);
                        // Motor index 1 matches motors[1] used for m2 and Runtime, and the same
                        // Runtime is passed again as the last argument.
                        usb.Motor_Set_Sequence(1, m2, 1, start_timer, end_timer, conf.motors.motors[1].GearSettings.Runtime);
                    }

                    // Open left door
                    Sleep(sleep);
                    // Second movement of servo 2 uses sequence slot 1 and S2RD in place of S2D. In
                    // the example it runs 4300 to 4500 when S2T() = 200.
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S2T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S2Idx, 1, conf.S2RD, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // Open right door
                    Sleep(sleep);
                    // Last step of case 1. In the example it runs 4550 to 4750, and 4750 is
                    // returned.
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S3Idx, 1, conf.S3RD, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);
                    return end_timer;
                // Case 2 makes both doors' first steps zero-length, so the motor step is the first
                // with a duration. With tend = 1000 and offset = 50 it starts at 1050.
                case 2:

                    // retract left door
                    Sleep(sleep);
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[2].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[0].TimerEndOfSequence = end_timer;

                    usb.Servo_Set_Sequence(0, conf.S2Idx, 0, conf.S2D, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 1);

                    // retract right door
                    Sleep(sleep);
                    // Second zero-length step: start and end stay at the first step's value, so
                    // both door steps in slot 0 share one time.
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[3].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S3Idx, 0, conf.S3D, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 1);

                    // run motor
                    if (m2 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[1].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(1, start_timer, end_timer, GearColor, true, strMGL);
                        usb.Motor_Set_Sequence(1, m2, 1, start_timer, end_timer, conf.motors.motors[1].GearSettings.Runtime);
                    }

                    // Open left door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S2T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S2Idx, 1, conf.S2RD, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // Open right door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S3Idx, 1, conf.S3RD, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);
                    return end_timer;
                // Case 3 gives both doors a timed first step in slot 0 with S2D/S3D. The left one
                // starts right at tend, and the right one starts after offset.
                case 3:

                    // open left door
                    Sleep(sleep);
                    start_timer = end_timer;
                    // With tend = 1000 and S2T() = 200 this step spans 1000 to 1200. The right
                    // door then spans 1250 to 1450 if offset = 50 and S3T() = 200.
                    end_timer = start_timer + conf.S2T();

                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[0].TimerEndOfSequence = end_timer;

                    usb.Servo_Set_Sequence(1, conf.S2Idx, 0, conf.S2D, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // open right door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S3Idx, 0, conf.S3D, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);

                    // run motor
                    if (m2 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[1].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(1, start_timer, end_timer, GearColor, true, strMGL);
                        usb.Motor_Set_Sequence(1, m2, 1, start_timer, end_timer, conf.motors.motors[1].GearSettings.Runtime);
                    }

                    // Close left door
                    Sleep(sleep);
                    // Closing steps reuse slot 1 with S2RD/S3RD, as cases 1 and 2 do for the
                    // opening steps after the motor.
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S2T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[1].TimerEndOfSequence = end_timer;

                    usb.Servo_Set_Sequence(1, conf.S2Idx, 1, conf.S2RD, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // close right door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[1].TimerEndOfSequence = end_timer;

                    usb.Servo_Set_Sequence(1, conf.S3Idx, 1, conf.S3RD, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);
                    return end_timer;
                // Case 4 mixes the two forms: the left door's first step is timed from tend, and
                // the right door's first step is zero-length at the left door's end.
                case 4:
                    // servo 3 - right gear door
                    // motor 2 - left gear

                    // open left door
                    Sleep(sleep);
                    start_timer = end_timer;
                    end_timer = start_timer + conf.S2T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S2Idx, 0, conf.S2D, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // retract right door
                    Sleep(sleep);
                    // The zero-length right door step sits at the left door's end with no offset.
                    // The motor step, if active, then starts offset after that point.
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[3].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S3Idx, 0, conf.S3D, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 1);

                    // run motor
                    if (m2 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[1].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(1, start_timer, end_timer, GearColor, true, strMGL);
                        usb.Motor_Set_Sequence(1, m2, 1, start_timer, end_timer, conf.motors.motors[1].GearSettings.Runtime);
                    }

                    // Close left door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S2T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[2].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[2].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S2Idx, 1, conf.S2RD, conf.S2O, conf.S2C, start_timer, end_timer, conf.S2N(), 0);

                    // close right door
                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S3T();
                    timeBar2.AddSwitchPoint(1, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[3].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[3].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S3Idx, 1, conf.S3RD, conf.S3O, conf.S3C, start_timer, end_timer, conf.S3N(), 0);
                    return end_timer;
            }
            // Reached only when type is not 1 to 4. Nothing is sent or drawn, and 0 is returned.
            return 0;
        }

        /// <summary>
        /// Same four layouts as Set_Seq_G2, for timeBar2 channel 2 with servos 4 and 5, motors[2]
        /// and the label strMGR. Returns the last step's end, or 0 for a type outside 1 to 4. In
        /// case 1 here the second door step does add offset. With tend = 1000, offset = 50 and
        /// S5T() = 200 it runs 1050 to 1250.
        /// </summary>
        private int Set_Seq_G3(int tstart, int tend, int sleep, int type, int offset)
        {
            int end_timer = tend;
            int start_timer = tstart;
            // Read once. The motor step in every case runs only when this equals 1.
            byte m3 = conf.motors.motors[2].Active;
            switch (type)
            {
                case 1:

                    Sleep(sleep);
                    // Zero-length first step for servo 4: start and end both equal tend, and
                    // nothing is drawn.
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[4].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S4Idx, 0, conf.S4D, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 1);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 0, conf.S5D, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);

                    if (m3 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[2].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(2, start_timer, end_timer, GearColor, true, strMGR);
                        // Motor index 2 matches motors[2], from which Active and Runtime are read.
                        usb.Motor_Set_Sequence(2, m3, 1, start_timer, end_timer, conf.motors.motors[2].GearSettings.Runtime);
                    }

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    // Second movement of servo 4 goes to sequence slot 1 with S4RD.
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 1, conf.S4RD, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 1, conf.S5RD, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);
                    return end_timer;
                case 2:
                    // Case 2: both door first steps are zero-length at tend, so the motor step, or
                    // the slot 1 steps if the motor is inactive, begins at tend plus offset.
                    Sleep(sleep);
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[4].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S4Idx, 0, conf.S4D, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 1);

                    Sleep(sleep);
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[5].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S5Idx, 0, conf.S5D, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 1);

                    if (m3 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[2].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(2, start_timer, end_timer, GearColor, true, strMGR);
                        usb.Motor_Set_Sequence(2, m3, 1, start_timer, end_timer, conf.motors.motors[2].GearSettings.Runtime);
                    }

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 1, conf.S4RD, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 1, conf.S5RD, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);
                    return end_timer;
                case 3:
                    Sleep(sleep);
                    // Case 3: servo 4's first step is timed from tend with no offset, and every
                    // following step adds offset.
                    start_timer = end_timer;
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 0, conf.S4D, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 0, conf.S5D, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);

                    if (m3 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[2].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(2, start_timer, end_timer, GearColor, true, strMGR);
                        usb.Motor_Set_Sequence(2, m3, 1, start_timer, end_timer, conf.motors.motors[2].GearSettings.Runtime);
                    }

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 1, conf.S4RD, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 1, conf.S5RD, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);
                    return end_timer;
                case 4:
                    Sleep(sleep);
                    // Case 4: servo 4 is timed first, then servo 5 is zero-length at servo 4's
                    // end.
                    start_timer = end_timer;
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 0, conf.S4D, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer;
                    end_timer = start_timer;
                    conf.servos.servos[5].sequence[0].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[0].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(0, conf.S5Idx, 0, conf.S5D, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 1);

                    if (m3 == 1)
                    {
                        Sleep(sleep);
                        start_timer = end_timer + offset;
                        end_timer = start_timer + conf.motors.motors[2].GearSettings.Runtime;
                        timeBar2.AddSwitchPoint(2, start_timer, end_timer, GearColor, true, strMGR);
                        usb.Motor_Set_Sequence(2, m3, 1, start_timer, end_timer, conf.motors.motors[2].GearSettings.Runtime);
                    }

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S4T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD1Color, true, "");
                    conf.servos.servos[4].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[4].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S4Idx, 1, conf.S4RD, conf.S4O, conf.S4C, start_timer, end_timer, conf.S4N(), 0);

                    Sleep(sleep);
                    start_timer = end_timer + offset;
                    end_timer = start_timer + conf.S5T();
                    timeBar2.AddSwitchPoint(2, start_timer, end_timer, GD2Color, true, "");
                    conf.servos.servos[5].sequence[1].TimerStartOfSequence = start_timer;
                    conf.servos.servos[5].sequence[1].TimerEndOfSequence = end_timer;
                    usb.Servo_Set_Sequence(1, conf.S5Idx, 1, conf.S5RD, conf.S5O, conf.S5C, start_timer, end_timer, conf.S5N(), 0);
                    return end_timer;
            }
            // Only for a type outside 1 to 4: nothing is sent and 0 is returned.
            return 0;
        }

        /// <summary>
        /// Sets allow_overwrite_config from the controller state. With a stored config
        /// (GetValidConfig() == 1) it follows the user's Yes/No. When connected with any other
        /// result it sets true after an info box. With no controller connected it only shows a
        /// message and leaves the flag unchanged.
        /// </summary>
        public void CheckControllerConfigOverwrite()
        {
            if (usb.bDeviceIsConnected)
            {
                if (usb.GetValidConfig() == 1)
                {
                    // Yes means later changes may be written over the stored controller config. No
                    // keeps it and sets the flag false.
                    if (MessageBox.Show("There is a Stored configuration in the controller\n\rYou can however continue without affecting it\n\rDo you want overwrite the controller config or keep it?\n\rClick 'Yes' to overwrite\n\rClick 'No' to continue without affecting the controller configuration.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        allow_overwrite_config = true;
                    }
                    else
                    {
                        allow_overwrite_config = false;
                    }
                }
                else
                {
                    MessageBox.Show("There is No configuration in the controller\n\rAl the changes you make to configuration can be saved\n\rand will automatically be downloaded into the controller\n\r", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Nothing stored means there is nothing to protect, so overwriting is allowed
                    // without asking.
                    allow_overwrite_config = true;
                }
            }
            else
                MessageBox.Show("There is no controller connected\n\rYou can continue to change and save the configuration\n\rWhen you connect a controller, you will be able to\n\rdownload it into the controller and run the sequence.\n\r", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Variant that asks only when a stored config exists (GetValidConfig() == 1). When
        /// disconnected, or connected with no stored config, it shows nothing and leaves
        /// allow_overwrite_config as it was.
        /// </summary>
        public void CheckControllerConfigOverwrite2()
        {
            if (usb.bDeviceIsConnected)
            {
                if (usb.GetValidConfig() == 1)
                {
                    if (MessageBox.Show("There is a Stored Configuration in the controller\n\rIn order to continue you have to overwrite it with your current configuration\n\rDo you want overwrite the controller config ?\n\rClick 'Yes' to continue\n\rClick 'No' to exit safely.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        allow_overwrite_config = true;
                    }
                    else
                    {
                        allow_overwrite_config = false;
                    }
                }
            }
        }
        // Event Handler for loading a Configuration fom Contrtoller - Includes Servo and Motor Seq
        private void loadConfigFromControllerClick(System.Object sender, EventArgs e)
        {
            // Runs the load, then pauses 100 through Sleep before the handler returns.
            loadConfigFromControllerClickBody();
            Sleep(100);
        }

        // Event Handler for loading a Configuration fom Contrtoller - Includes Servo and Motor Seq - Body
        private void loadConfigFromControllerClickBody()
        {
            // Pause passed to Sleep between successive usb requests below.
            int delay = 5;

            // Cleared first, so both early returns below leave the config marked as not loaded.
            bConfigHasBeenLoaded = false;
            if (!usb.bDeviceIsConnected)
            {
                MessageBox.Show("There is no Controller connected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only a result of exactly 0 stops the load here. Any other value goes on to read from
            // the controller.
            if (usb.GetValidConfig() == 0)
            {
                MessageBox.Show("There is no stored config in the Controller to load", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Controls and the monitor timer stay off through all the reads. ui_init stays true
            // until ConfigToUserInterface has run.
            UIActivate(false);
            ui_init = true;
            tmrMonitor.Enabled = false;
            usb.GetCustomSettings();
            Sleep(delay);
            usb.GetSteeringServoSettings();
            Sleep(delay);
            // Reads sequence slot 0 of servos 0 to 5, then slot 1 of each: twelve reads in that
            // order, with a pause after each.
            usb.Read_Servo_Sequence(0, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(1, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(2, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(3, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(4, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(5, 0);
            Sleep(delay);
            usb.Read_Servo_Sequence(0, 1);
            Sleep(delay);
            usb.Read_Servo_Sequence(1, 1);
            Sleep(delay);
            usb.Read_Servo_Sequence(2, 1);
            Sleep(delay);
            usb.Read_Servo_Sequence(3, 1);
            Sleep(delay);
            usb.Read_Servo_Sequence(4, 1);
            Sleep(delay);
            usb.Read_Servo_Sequence(5, 1);
            Sleep(delay);
            // Motor parameters for motors 0, 1 and 2, the same indexes the sequence builders use
            // for motors[n].
            usb.ReadMotorParams(0);
            Sleep(delay);
            usb.ReadMotorParams(1);
            Sleep(delay);
            usb.ReadMotorParams(2);

            // ComboBox.SelectedIndex = 0 throws ArgumentOutOfRangeException on an empty list, so
            // PopulateGearTypeDropDowns must leave at least one item in comboBox1 to comboBox3.
            propertyGrid2.Refresh();
            PopulateGearTypeDropDowns();
            comboBox1.SelectedIndex = 0;
            comboBox2.SelectedIndex = 0;
            comboBox3.SelectedIndex = 0;
            Sleep(delay);
            // The config now in memory came from the controller itself, so writing it back is
            // allowed without a prompt.
            allow_overwrite_config = true;
            bConfigHasBeenLoaded = true;
            ConfigToUserInterface();
            ui_init = false;

            // Spins, pumping window messages, for as long as busy_downloading stays true. The
            // download below starts only after it clears.
            while (busy_downloading)
            {
                Application.DoEvents();
            }
            // The controller path passes false to DownloadBodyServos, while the file path passes
            // true.
            DownloadBodyServos(false);

            UIActivate(true);
            // The file load path sets this back to false, so it tells which source supplied the
            // current config.
            config_from_controller_has_been_loaded = true;
            tmrMonitor.Enabled = true;
        }

        // Event Handler for loading a *.cxo Configutation File thatt includes Servo and Motor Sequences
        private void loadConfigFileClick(System.Object sender, EventArgs e)
        {
            // Runs the file load, then pauses 500 through Sleep.
            LoadConfigFileClickBody();
            Sleep(500);
        }

        // Event Handler for loading a *.cxo Configutation File thatt includes Servo and Motor Sequences - Body Only
        public void LoadConfigFileClickBody()
        {
            // Pause passed to Sleep between the steps after a successful load.
            int delay = 5;

            config_from_controller_has_been_loaded = false;

            // Any HWType outside 1 to 5, such as 0 or 6, returns before any dialog opens or any
            // state changes beyond the flag above.
            if (conf.HWType < 1 || conf.HWType > 5)
            {
                return;
            }

            LoadConfigFileBody();
            // A file that did not load is neither sent nor saved. The monitor and the controls
            // that the load stopped run again.
            if (!bConfigHasBeenLoaded)
            {
                tmrMonitor.Enabled = true;
                UIActivate(true);
                return;
            }
            Sleep(delay);
            // Fetches the hardware and software details only after a file has loaded.
            GetAllHWSWDetails();
            Sleep(delay);

            // Controls and monitor are switched off again, because LoadConfigFileBody turned them
            // back on at its end.
            UIActivate(false);
            tmrMonitor.Enabled = false;
            ui_init = true;
            PopulateGearTypeDropDowns();
            Sleep(delay);
            ConfigToUserInterface();
            Sleep(delay);
            ui_init = false;
            // Waits while busy_downloading is true, pumping messages, so this download does not
            // overlap one already running.
            while (busy_downloading)
            {
                Application.DoEvents();
            }
            // Sends the body servo settings (argument true) to the controller, then
            // SetConfig(true) and SaveConfig. filesaved records when that finished.
            DownloadBodyServos(true);
            tmrMonitor.Enabled = true;
            UIActivate(true);
            SetConfig(true);
            SaveConfig();
            filesaved = DateTime.Now;
        }

        // Event Handler for loading a *.cxo Configutation File thatt includes Servo and Motor Sequences - Body Only
        public void LoadConfigFileBody()
        {
            // Cleared before anything else, so a failed load leaves config_downloaded false and no
            // pending change flagged.
            config_downloaded = false;
            bSomeConfigSettingsHaveChanged = false;
            // The overwrite question is asked before the file dialog, so it appears even if the
            // user then cancels the dialog.
            CheckControllerConfigOverwrite();
            try
            {
                // The whole .cxo file is read as XML into one ConfigDL5XX object.
                XmlSerializer s = new XmlSerializer(typeof(ConfigDL5XX));
                FileStream fs_conf = null;
                OpenFileDialog ofd_conf = new OpenFileDialog();
                ofd_conf.InitialDirectory = ControllerConfigDirectory;
                ofd_conf.Multiselect = false;
                ofd_conf.DefaultExt = "*.cxo";
                ofd_conf.Filter = "Controller Config Files |*.cxo";

                // The dialog result is not checked. If no file is chosen, File.Open on an empty
                // name throws and the catch below runs. A config fetched from the server
                // (timer1_Tick) is loaded by name.
                if (config_auto_load_file_name != null)
                    ofd_conf.FileName = Path.Combine(Application.StartupPath, "Controller Profiles", config_auto_load_file_name);
                else
                    ofd_conf.ShowDialog(this);

                // Switched off before the open, so a failure leaves them off; the caller's check
                // of bConfigHasBeenLoaded turns them back on.
                UIActivate(false);
                tmrMonitor.Enabled = false;

                fs_conf = File.Open(ofd_conf.FileName, FileMode.Open, FileAccess.Read);
                // Deserialization replaces conf entirely once it has succeeded. Any failure lands
                // in the catch, which marks the config as not loaded and leaves conf as it was.
                using (fs_conf) conf = ((ConfigDL5XX)(s.Deserialize(fs_conf)));

                // set Selected config FName
                conf.config_file_name = ofd_conf.SafeFileName;

                // Resets the timeline to 10800 and draws the same five bands on each of channels
                // 0, 1 and 2: 0-200, 200-400, 400-10400, 10400-10600 and 10600-10800. The middle
                // band uses GearColor and the outer ones mirror GD1Color/GD2Color.
                timeBar2.ClearSwitchPoints();
                timeBar2.Max = 10800;
                timeBar2.AddSwitchPoint(0, 0, 200, GD1Color, true, "");
                timeBar2.AddSwitchPoint(0, 200, 400, GD2Color, true, "");
                timeBar2.AddSwitchPoint(0, 400, 10400, GearColor, true, "");
                timeBar2.AddSwitchPoint(0, 10400, 10600, GD2Color, true, "");
                timeBar2.AddSwitchPoint(0, 10600, 10800, GD1Color, true, "");
                timeBar2.AddSwitchPoint(1, 0, 200, GD1Color, true, "");
                timeBar2.AddSwitchPoint(1, 200, 400, GD2Color, true, "");
                timeBar2.AddSwitchPoint(1, 400, 10400, GearColor, true, "");
                timeBar2.AddSwitchPoint(1, 10400, 10600, GD2Color, true, "");
                timeBar2.AddSwitchPoint(1, 10600, 10800, GD1Color, true, "");
                timeBar2.AddSwitchPoint(2, 0, 200, GD1Color, true, "");
                timeBar2.AddSwitchPoint(2, 200, 400, GD2Color, true, "");
                timeBar2.AddSwitchPoint(2, 400, 10400, GearColor, true, "");
                timeBar2.AddSwitchPoint(2, 10400, 10600, GD2Color, true, "");
                timeBar2.AddSwitchPoint(2, 10600, 10800, GD1Color, true, "");

                // Marks the config as loaded but not yet downloaded or saved, and every settings
                // group as unsent.
                bConfigHasBeenLoaded = true;
                SteeringSettingsHaveChanged = FrameRatesHaveChanged = CustomSettingsHaveChanged = true;
                all_blocked = false;
                UIActivate(true);
                FileMenusActivate(true);
                config_downloaded = false;
                ConfigHasBeenSaved = false;
                // Raises the form update event, then turns on the FTP menu items now that a config
                // is in memory.
                RaiseForm1UpdateEvent(null);
                UI_FTP_MenuItems(true);
                UIActivate(true);
            }
            catch (Exception)
            {
                // On any failure the loaded, saved and downloaded flags are cleared and the UI is
                // disabled until the caller turns it back on.
                MessageBox.Show("There was a problem loading the profile", "Error", MessageBoxButtons.OK);
                config_downloaded = false;
                bConfigHasBeenLoaded = false;
                ConfigHasBeenSaved = false;
                UIActivate(false);
            }
        }


        /// <summary>
        /// Saves under the current conf.config_file_name. If that name is empty, Save As runs
        /// first, and the method then goes on to the checks below with whatever
        /// conf.config_file_name then holds.
        /// </summary>
        private void saveConfigFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (conf.config_file_name == "")
            {
                saveConfigFileAsBody();
            }

            // Exact, case-sensitive match: "default.cxo" is refused, but "Default.cxo" passes this
            // check.
            if (conf.config_file_name == "default.cxo")
            {
                MessageBox.Show("You cannot save the file as the 'default'. Please choose a new name.", "Info", MessageBoxButtons.OK);
                return;
            }

            try
            {
                // The timestamp is set before the loaded check, so it changes even when nothing is
                // written.
                filesaved = DateTime.Now;
                // Without a loaded config there is nothing to save, and the method returns without
                // a message.
                if (!bConfigHasBeenLoaded)
                {
                    return;
                }

                // Copies the current control values into conf so that the file matches what the
                // user sees.
                UserInterfaceToConfig();

                // Any exception from saving is reported to the user.
                conf.SaveConfigFile(ControllerConfigDirectory, conf.config_file_name);
            }
            catch (Exception)
            {
                MessageBox.Show("There was an problem saving the file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveConfigFileAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveConfigFileAsBody();
        }

        /// <summary>
        /// Asks for a file name and writes conf there. The control values are copied into conf
        /// before the dialog, so they stay in conf even if the user cancels.
        /// </summary>
        public void saveConfigFileAsBody()
        {
            try
            {
                filesaved = DateTime.Now;
                UserInterfaceToConfig();

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = ControllerConfigDirectory;
                sfd.DefaultExt = "*.cxo";
                sfd.Filter = "Controller Config Files |*.cxo";
                // The dialog result is not checked; a cancel shows up as an empty FileName below.
                sfd.ShowDialog(this);

                // Computed before the empty check. SplitoutFileName("") returns "", which is never
                // used because of the return below.
                string filename = SplitoutFileName(sfd.FileName);

                if (sfd.FileName == "")
                {
                    return;
                }
                // Only the file name is kept, and the folder is always InitialDirectory. Choosing
                // D:\x\a.cxo writes a.cxo into ControllerConfigDirectory.
                conf.SaveConfigFile(sfd.InitialDirectory, filename);
                RaiseForm1UpdateEvent(null);
                // Marks a config as loaded, so a later plain Save is no longer skipped by its
                // bConfigHasBeenLoaded check.
                bConfigHasBeenLoaded = true;
            }
            catch (Exception)
            {
                MessageBox.Show("There was an problem saving the file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the text after the last backslash. "C:\\cfg\\plane.cxo" gives "plane.cxo". A
        /// string with no backslash comes back whole, and forward slashes are not split.
        /// </summary>
        private string SplitoutFileName(string fn)
        {
            string[] split_file_string;
            split_file_string = fn.Split('\\');

            return split_file_string[split_file_string.Length - 1].ToString();
        }

        // (-) Body of Forward Seq
        public void forwardbody()
        {
            // Clears all three cc_gear entries and resets each with STWReset, so cc_gear must hold
            // at least three entries.
            cc_gear[0].clear();
            cc_gear[1].clear();
            cc_gear[2].clear();
            cc_gear[0].STWReset();
            cc_gear[1].STWReset();
            cc_gear[2].STWReset();
            // When a track bar is selected, the next move label is applied through
            // MoveLabelClickBody before the forward command is sent.
            if (trackbar_selected)
            {
                MoveLabelClickBody(next_move_button);
            }

            FWD_Body();
        }

        // Forward Body
        private void FWD_Body()
        {
            // At SeqPos 2 the forward command (6) is sent at once, skipping the download and save
            // below.
            if (conf.controller.SeqPos == 2)
            {
                usb.Set_Stick_Seq(6);
                return;
            }

            // Otherwise the servo settings are downloaded, set and saved before the command, so
            // the controller runs with the current settings.
            DownloadBodyServos(true);
            SetConfig(true);
            SaveConfig();
            // The status text is raised and messages are pumped, so it can be shown during the 100
            // pause; it is then cleared the same way.
            action_text = "Saving Settings ...";
            RaiseForm1UpdateEvent(null);
            Application.DoEvents();
            Sleep(100);
            action_text = "";
            RaiseForm1UpdateEvent(null);
            Application.DoEvents();
            // 6 is the forward command; REV_Body sends 7.
            usb.Set_Stick_Seq(6);
        }

        // (+) Body of Reverse Seq
        public void revbody()
        {
            REV_Body();
        }

        // Reverse Body
        private void REV_Body()
        {
            // Reverse only resets the three cc_gear entries with STWReset. Unlike forwardbody it
            // does not call clear, and it sends 7 without downloading or saving.
            cc_gear[0].STWReset();
            cc_gear[1].STWReset();
            cc_gear[2].STWReset();
            usb.Set_Stick_Seq(7);
        }

        #region UpdateMenuItems


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main form.
            Close();
        }

        #endregion

        private void getFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click makes a new CloudFiles window and replaces the reference in cf. The two
            // event handlers are attached before Show so the window can report back to this form.
            cf = new CloudFiles();
            cf.UpdateGearDropDownEvent += new CloudFiles.UpdateGearDropDown(Cf_UpdateGearDropDownEvent);
            cf.ConfigFileLoadEvent += new CloudFiles.ConfigFileLoad(Cf_ConfigFileLoadEvent);
            cf.guid = guid;
            // ftp_path_add is reset to empty before the URL, user name, password and separator are
            // handed to the window.
            ftp_path_add = "";
            cf.ftpurl = this.FTPURL();
            cf.ftpun = this.FTPUN();
            cf.ftppw = this.FTPPSW();
            cf.ftpsep = this.ftp_sep;
            // Passes this form's Location to the window through cf.l before showing it modelessly.
            cf.l = this.Location;
            cf.Show();
        }
    }
}
