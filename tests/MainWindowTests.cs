/*
 * Drives the main Window through startup, connection, unplugging and monitor polling, with Plug
 * deciding which devices appear attached and recording what is sent to them. ControllerWithConfig
 * writes a config into the controller through a directly opened USB. Loaded builds on it to give a
 * connected window, which other test classes reuse. Each test starts from Plug.Reset in the
 * constructor, so plugged devices and sent traffic never carry over between tests. The shared "ui"
 * collection keeps these window tests from running alongside one another.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using RALRIRO;
using Xunit;

namespace Tests
{
    /// <summary>The main window as Program starts it, and the controller's connection.</summary>
    [Collection("ui")]
    public class MainWindowTests
    {
        public MainWindowTests() { Plug.Reset(); }

        /// <summary>A controller that holds a config: a servo sequence, a steering setting and a serial.</summary>
        internal static void ControllerWithConfig()
        {
            USB usb = UsbTests.Direct();
            // Both sequences target servo 2, because the second argument is the servo number, as
            // the USB read-back test shows. The connect test later reads those values back from
            // Conf.servos.servos[2].
            usb.Servo_Set_Sequence(0, 2, 0, 1, 95, 65, 100, 100, 1, 1);
            usb.Servo_Set_Sequence(1, 2, 1, 0, 95, 65, 300, 800, 1, 0);
            usb.SetSteeringServo(0, 1, 90, 80, 5, 1, 0);
            usb.SetSerial(4321);
            // Marks the config as stored; a controller without this is reported as having no
            // config, as the test without one shows.
            usb.SetConfig(true);
        }

        /// <summary>The window connected to a controller that holds a config, with the first-run guide seen.</summary>
        internal static Window Loaded(string answer = "OK")
        {
            // The flag file is written before the Window is constructed, because the window is
            // built right after and must already find it.
            File.WriteAllText(Path.Combine(Application.StartupPath, "ss_done.txt"), "True");
            ControllerWithConfig();
            // answer is what the window's dialogs reply with; the server tests pass Yes where a
            // prompt must be accepted.
            Window w = new Window(answer);
            w.Connect();
            // Clears what Connect sent, so a test that inspects Plug.Sent sees only its own
            // traffic.
            Plug.ClearSent();
            return w;
        }

        [Fact]
        public void Start_OpensTheWindowWithItsTabsAndDefaultProfiles()
        {
            string dir = Application.StartupPath;
            // Deleting the default controller profile first lets the later File.Exists check prove
            // that opening the window writes it again.
            File.Delete(Path.Combine(dir, "Controller Profiles", "default.cxo"));
            using (Window w = new Window())
            {
                Assert.Equal(new[] { "Controller Settings", "Gear/Nose/Rudder Ch", "Custom Settings", "Connections", "Gear Profiles Info" },
                    w.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.True(File.Exists(Path.Combine(dir, "Controller Profiles", "default.cxo")));
                Assert.True(File.Exists(Path.Combine(dir, "Gear Profiles", "default.gxs")));
                Assert.Equal("Device : Not Connected", w.Get<ToolStripStatusLabel>("tssl1").Text);
                Assert.Equal("Main Gear Left", w.Get<GroupBox>("groupBoxB_MGL").Text);
                // No controller has said which flasher it takes, so Flash starts none.
                w.Click("miFlash500");
            }
        }

        [Fact]
        public void VersionCheck_ReadsTheWholeVersionFile()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the proxy is set.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Task.Run(() =>
            {
                using (TcpClient c = server.AcceptTcpClient())
                using (NetworkStream s = c.GetStream())
                {
                    // Reads the request once, up to 4096 bytes, without parsing it; any request
                    // gets the same reply.
                    s.Read(new byte[4096], 0, 4096);
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 12\r\n\r\n1.0.123.45\r\n");
                    s.Write(reply, 0, reply.Length);
                }
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Routes web requests through a proxy at the listener's port, so GetWebVersion's
            // request reaches this local server whatever address it names.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            try
            {
                HelpFunctions help = new HelpFunctions();
                // The parts 1, 0, 123 and 45 are expected to come back as 1012345, their digits
                // run together.
                Assert.Equal(1012345, help.ParseVersion(help.GetWebVersion()));
            }
            finally
            {
                // DefaultWebProxy is process-wide, so it is put back even when the assertion
                // fails.
                WebRequest.DefaultWebProxy = proxy;
                server.Stop();
            }
        }

        [Fact]
        public void Connect_WithAStoredConfig_AllowsCommsAndLoadsItIntoTheWindow()
        {
            ControllerWithConfig();
            using (Window w = new Window())
            {
                Plug.ClearSent();
                w.Connect();
                Assert.True(w.Usb.bDeviceCommsAllowed);
                Assert.True(w.Dialogs.Showed("The config in the controller has been loaded"));
                ConfigDL5XX.servo s = w.Conf.servos.servos[2];
                // 95 open and 65 closed are the end points written for servo 2 by
                // ControllerWithConfig.
                Assert.Equal(new object[] { 95, 65, 0.5m, (byte)1 }, new object[] { s.Open, s.Closed, s.Runtime, s.NormalConfig });
                Assert.Equal(95m, w.Get<RALRIRONumericUpDown>("tb32").Value);
                // 90 matches the value passed to SetSteeringServo.
                Assert.Equal(90, w.Conf.other.NoseGearServo.PositiveTravel);
                Assert.True(w.Get<RALRIROCheckBox>("checkBoxNGRev").Checked);
                Assert.Equal(USB.DEVICE_TYPE.DLxxx, w.Get<USB.DEVICE_TYPE>("device_type"));
                Assert.Contains("Connected", w.Get<ToolStripStatusLabel>("tssl1").Text);

                w.Click("aboutToolStripMenuItem_Click");
                // Single fails if no About box opened, or if one was left open by an earlier test.
                AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().Single();
                Assert.Equal("Unit Serial No : 4321", about.serial);
                about.Close();
            }
        }

        [Fact]
        public void Connect_WithoutAConfig_WarnsAndKeepsTheControlsLocked()
        {
            // Only the controller is plugged and nothing is written to it, so it holds no config.
            Plug.Devices(Plug.Controller);
            using (Window w = new Window())
            {
                w.Connect();
                Assert.True(w.Dialogs.Showed("There is no config in the controller"));
                Assert.True(w.Get<bool>("all_blocked"));
                Assert.False(w.Get<ComboBox>("comboBox1").Enabled);
                // The config combo stays disabled while loading a config file remains possible,
                // the one way forward without a stored config.
                Assert.True(w.Get<ToolStripMenuItem>("miLoadConfigFile").Enabled);
            }
        }

        [Fact]
        public void Unplug_ShowsDeviceRemoved_AndPluggingAgainReconnects()
        {
            Plug.Devices(Plug.Controller);
            using (Window w = new Window())
            {
                w.Connect();
                Plug.Devices();
                // Unplugging everything and then pumping the UI gives the window time to notice
                // the removal before the checks.
                Ui.Pump(1500);
                Assert.False(w.Usb.bDeviceIsConnected || w.Usb.bDeviceCommsAllowed);
                Assert.Equal("Device Removed", w.Get<ToolStripStatusLabel>("tssl1").Text);
                Assert.False(w.Get<Timer>("tmrMonitor").Enabled);
                Plug.Devices(Plug.Controller);
                // Reconnecting starts from the state the removal left: monitor timer stopped and
                // comms off.
                w.Connect();
                Assert.True(w.Usb.bDeviceIsConnected);
            }
        }

        [Fact]
        public void MonitorPoll_FollowsTheGearItsCurrentsAndFailures()
        {
            Plug.Devices(Plug.Controller);
            using (Window w = new Window())
            {
                w.Connect();
                // The fail reason 3 for motor 1 and stick sequence 6 are set before any poll, so
                // the polls below pick them up.
                w.Usb.SetMotorFailReason(1, 3);
                w.Usb.Set_Stick_Seq(6);
                w.Poll();
                Assert.Equal(1, w.Conf.controller.SeqPos);
                Assert.Equal(new[] { "0.70A", "0.77A", "0.84A" }, new[] { "lblM1B", "lblM2B", "lblM3B" }.Select(n => w.Get<Label>(n).Text));
                w.Poll();
                // After one poll the sequence position is 1 and after the second it is 3, so the
                // test checks both steps, not just the final state.
                Assert.Equal(3, w.Conf.controller.SeqPos);
                Assert.Equal(3, w.Conf.motors.motors[1].FailReasonUp);
                Assert.Equal("3", w.Get<Label>("label43").Text);
            }
        }
    }
}
