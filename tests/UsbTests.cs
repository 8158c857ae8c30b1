/*
 * Exercises RALRIRO's USB class directly: device discovery with nothing, a bootloader or a
 * controller plugged, and commands whose replies come back through events or whose bytes Plug
 * records. Direct is the shared entry point, also used by MainWindowTests, and returns a USB
 * object already opened on a controller with commands allowed. Setters are followed by reads whose
 * event arguments must hold the values written. Plug.Sent returns the reports recorded for a given
 * command code.
 */
using System.Collections.Generic;
using System.Linq;
using HIDLibrary;
using RALRIRO;
using Xunit;

namespace Tests
{
    /// <summary>RALRIRO's USB class against the controller stand-in.</summary>
    [Collection("ui")]
    public class UsbTests
    {
        public UsbTests() { Plug.Reset(); }

        internal static USB Direct()
        {
            Plug.Devices(Plug.Controller);
            USB usb = new USB();
            usb.FindDevice();
            // Setting bDeviceCommsAllowed is what lets calls reach the device, as the test that
            // clears it shows.
            usb.bDeviceCommsAllowed = true;
            return usb;
        }

        [Fact]
        public void FindDevice_WithNothingPlugged_FindsNoDeviceOfTypeNotSet()
        {
            USB usb = new USB();
            List<USB.DEVICE_TYPE> types = new List<USB.DEVICE_TYPE>();
            usb.DeviceTypeEvent += (s, e) => types.Add(e.type);
            Assert.Equal(USB.FindDeviceReturn.return_values.NoDevicesFound, usb.FindDevice().return_value);
            // Even when nothing is found, DeviceTypeEvent fires exactly once, with NOTSET.
            Assert.Equal(USB.DEVICE_TYPE.NOTSET, Assert.Single(types));
            Assert.False(usb.bDeviceIsConnected);
        }

        [Fact]
        public void FindDevice_BootloaderIsReportedButNotOpened()
        {
            Plug.Devices(Plug.Bootloader);
            USB usb = new USB();
            USB.DEVICE_TYPE type = USB.DEVICE_TYPE.NOTSET;
            usb.DeviceTypeEvent += (s, e) => type = e.type;
            usb.FindDevice();
            // A bootloader is reported as DLxxxNP through the event but is not opened.
            Assert.Equal(USB.DEVICE_TYPE.DLxxxNP, type);
            Assert.False(usb.bDeviceIsConnected);
        }

        [Fact]
        public void ServoSequence_SetThenRead_RaisesTheValuesSent()
        {
            USB usb = Direct();
            USB.ServoSequenceEventArg got = null;
            usb.ServoSeqReceivedEvent += (s, e) => got = e;
            usb.Servo_Set_Sequence(1, 3, 1, 1, 90, 70, 400, 700, 1, 0);
            // The read asks for servo 3, sequence 1, matching the second and first arguments of
            // the write.
            usb.Read_Servo_Sequence(3, 1);
            Assert.Equal(new object[] { (byte)3, (byte)1, (byte)1, (byte)1, 90, 70, 400, 700, (byte)1 },
                new object[] { got.servo_no, got.seq_no, got.active, got.direction, got.ep_max, got.ep_min, got.seq_start, got.seq_end, got.normal_config });
        }

        [Fact]
        public void ServoPwm_SendsTheServoAndTheWholePulseWidth()
        {
            Direct().ServoPWM(4, 1500);
            byte[] q = Plug.Sent(0x36).Single();
            // The pulse width is split big-endian: 1500 is 0x05DC, so q[3] is 5 and q[4] is 220,
            // while the servo number sits in q[2].
            Assert.Equal(new[] { 4, 1500 }, new[] { q[2], q[3] << 8 | q[4] });
        }

        [Fact]
        public void Commands_WithoutCommsAllowed_SendNothing()
        {
            USB usb = Direct();
            usb.bDeviceCommsAllowed = false;
            usb.Set_Stick_Seq(6);
            // With comms off, the motor details read returns null, and neither command reaches
            // Plug.
            Assert.Null(usb.Motor_Get_Details());
            Assert.Empty(Plug.Sent(0x4B));
            Assert.Empty(Plug.Sent(0x23));
        }

        [Fact]
        public void MotorLimits_ComeBackInTheirOwnOrder()
        {
            USB usb = Direct();
            USB.MotorParamsEventArg got = null;
            usb.MotorParamsReceivedEvent += (s, e) => got = e;
            // Limits carries the up-side values and Limits2 the down-side ones, for example up_cl
            // 171 from this call and down_cl 150 from the next.
            usb.Motor_Set_Limits(2, 171, 300, 400, 5, 9000, 60, 50, 7, 8, 250);
            // The shared arguments 300, 400, 9000, 60 and 250 are equal in both calls, so the
            // check does not depend on which write they come from.
            usb.Motor_Set_Limits2(2, 150, 300, 400, 6, 9000, 60, 40, 9, 10, 250, 0, 0);
            usb.ReadMotorParams(2);
            Assert.Equal(new[] { 171, 9000, 250, 60, 50, 7, 8, 300, 400, 5, 150, 40, 9, 10, 6 },
                new[] { got.up_cl, got.runtime, got.wait_for_motor_to_start, got.runtime_trigger_point, got.up_stop_before_reverse_timer,
                        got.up_untention_rev_off_time, got.up_untention_rev_on_time, got.motor_delay_startup, got.motor_delay_startdown,
                        got.up_rev_run_pulses, got.down_cl, got.down_stop_before_reverse_timer, got.down_untention_rev_off_time,
                        got.down_untention_rev_on_time, got.down_rev_run_pulses });
        }
    }
}
