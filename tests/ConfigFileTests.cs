/*
 * Runs the main window against the controller's recorded reports to check config files and gear
 * profiles on disk. It covers saving and reloading a config, refusals for the default name, an
 * unsaved config, an unreadable file and a blocked path, and picking, extracting and editing gear
 * profiles. Each test builds its window through MainWindowTests.Loaded and drives controls and
 * handlers by name. It then checks the window's fields, the files under the startup folder, the
 * dialogs that were answered and the reports the controller received. The constructor clears
 * device state and extra gear profiles first, so one test's profiles never appear in another's.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALRIRO;
using Xunit;

namespace Tests
{
    /// <summary>Config files and gear profiles, through the window and ConfigDL5XX.</summary>
    [Collection("ui")]
    public class ConfigFileTests
    {
        /// <summary>
        /// Config files and gear profile files are both looked for under the startup folder of the
        /// test run.
        /// </summary>
        static readonly string Configs = Path.Combine(Application.StartupPath, "Controller Profiles");
        static readonly string Gears = Path.Combine(Application.StartupPath, "Gear Profiles");

        public ConfigFileTests()
        {
            Plug.Reset();
            // Removes every gear profile except those ending in default.gxs, so profiles written
            // by earlier tests do not turn up in the drop-downs.
            foreach (string f in Directory.GetFiles(Gears).Where(f => !f.EndsWith("default.gxs"))) File.Delete(f);
        }


        /// <summary>A config fetched from the server loads by name, as Load Config File does with the chosen file.</summary>
        static void AutoLoad(Window w, string name)
        {
            Ui.Set(w.Form, "config_auto_load_file_name", name);
            Ui.Set(w.Form, "config_file_auto_load", true);
            // One tick of timer1 does the load, reading the auto-load flag and name set just
            // above.
            w.Click("timer1_Tick");
        }

        /// <summary>
        /// Writes an XML gear profile with only Runtime set; File.Create replaces any earlier
        /// profile of the same name.
        /// </summary>
        static void WriteProfile(string name, int runtime)
        {
            ConfigDL5XX.gearsettings g = new ConfigDL5XX.gearsettings { Runtime = runtime };
            using (FileStream fs = File.Create(Path.Combine(Gears, name + ".gxs")))
                new XmlSerializer(typeof(ConfigDL5XX.gearsettings)).Serialize(fs, g);
        }

        [Fact]
        public void Save_ThenLoad_GivesTheSameSettings_AndDownloadsThem()
        {
            // Loaded with the answer "Yes", so any Yes/No box that the save or load raises is
            // answered Yes.
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                w.Get<RALRIRONumericUpDown>("tb32").Value = 70;
                w.Get<RALRIROCheckBox>("checkBoxNGRev").Checked = false;
                // Setting the name directly skips the file dialog; the save then writes mine.cxo
                // in the config folder.
                w.Conf.config_file_name = "mine.cxo";
                w.Click("saveConfigFileToolStripMenuItem_Click");
                Assert.True(File.Exists(Path.Combine(Configs, "mine.cxo")));

                w.Get<RALRIRONumericUpDown>("tb32").Value = 50;
                w.Get<RALRIROCheckBox>("checkBoxNGRev").Checked = true;
                // Cleared so that the reports counted below are only those the load sent.
                Plug.ClearSent();
                AutoLoad(w, "mine.cxo");
                Assert.Equal(70m, w.Get<RALRIRONumericUpDown>("tb32").Value);
                // The value 70 typed into tb32 must come back through the loaded file as servo 2's
                // open value.
                Assert.Equal(70, w.Conf.servos.servos[2].Open);
                Assert.False(w.Get<RALRIROCheckBox>("checkBoxNGRev").Checked);
                Assert.Equal("mine.cxo", w.Conf.config_file_name);
                Assert.NotEmpty(Plug.Sent(0x11));
                // Steering, frame rate, door actions and gear link go out too, though the window
                // sent none of them since it started.
                Assert.Equal(0, Plug.Sent(0x18).Last(q => q[2] == 0)[3]);
                Assert.True(new byte[] { 0x1A, 0x50, 0x51, 0x52 }.All(c => Plug.Sent(c).Any()));
                Assert.Equal(1, Plug.Sent(0x42).Last()[2]);
            }
        }

        [Fact]
        public void Refusals_DefaultName_NoName_AndAFileThatIsNotAConfig()
        {
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                // This known text lets the later assert prove that the refused save left the file
                // as it was.
                File.WriteAllText(Path.Combine(Configs, "default.cxo"), "unchanged");
                w.Conf.config_file_name = "default.cxo";
                w.Click("saveConfigFileToolStripMenuItem_Click");
                Assert.True(w.Dialogs.Showed("You cannot save the file as the 'default'"));
                Assert.Equal("unchanged", File.ReadAllText(Path.Combine(Configs, "default.cxo")));

                // The name is still default.cxo here, and extracting profiles is refused with this
                // message.
                w.Click("ExtractControllerGearProfilesToolStripMenuItem_Click");
                Assert.True(w.Dialogs.Showed("First save the config."));

                File.WriteAllText(Path.Combine(Configs, "notes.cxo"), "not a config");
                Plug.ClearSent();
                AutoLoad(w, "notes.cxo");
                Assert.True(w.Dialogs.Showed("There was a problem loading the profile"));
                // Plain text is not a config, so the load fails and the loaded flag stays false.
                Assert.False(w.Get<bool>("bConfigHasBeenLoaded"));
                // The config in the window stays, and nothing is sent or saved in its place.
                Assert.Equal(95, w.Conf.servos.servos[2].Open);
                Assert.Empty(Plug.Sent(0x11));
                Assert.Empty(Plug.Sent(0x41));
                Assert.True(w.Get<Timer>("tmrMonitor").Enabled);
                File.Delete(Path.Combine(Configs, "notes.cxo"));

                // The loaded flag is set by hand so the save is not stopped for want of a loaded
                // config and reaches the write.
                Ui.Set(w.Form, "bConfigHasBeenLoaded", true);
                // A folder named taken.cxo sits where the file would go, so creating the file
                // fails and the save must report it.
                Directory.CreateDirectory(Path.Combine(Configs, "taken.cxo"));
                w.Conf.config_file_name = "taken.cxo";
                w.Click("saveConfigFileToolStripMenuItem_Click");
                Assert.True(w.Dialogs.Showed("There was an problem saving the file."));
            }
        }

        [Fact]
        public void GearProfilePicked_LandsInThatGearsMotor_AndIsDownloaded()
        {
            WriteProfile("fast", 4321);
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                w.Call("PopulateGearTypeDropDowns");
                ComboBox left = w.Get<ComboBox>("comboBox2");
                // Choosing a profile in comboBox2 fills motors[1] with that profile's settings and
                // file name.
                left.SelectedIndex = left.FindStringExact("fast");
                Assert.Equal(4321, w.Conf.motors.motors[1].GearSettings.Runtime);
                Assert.Equal("fast", w.Conf.motors.motors[1].FileName);
                byte[] q = Plug.Sent(0x25).Last(x => x[2] == 1);
                // Runtime goes out big-endian in bytes 10 and 11 of the report for motor 1: 4321
                // is 0x10E1, sent as 0x10 then 0xE1.
                Assert.Equal(4321, q[10] << 8 | q[11]);

                // A current limit above the ceiling goes out as the ceiling that is shown.
                ConfigDL5XX.gearsettings g = w.Conf.motors.motors[1].GearSettings;
                g.ExtendedSettingsUp.CurrentLimitAmps = 4.2m;
                w.Call("DownloadBodyServos", true);
                q = Plug.Sent(0x25).Last(x => x[2] == 1);
                // The expectation reads the limit back after setting it, divides by 0.007 and
                // truncates; a value of 3.5 would give 500, sent big-endian in bytes 3 and 4.
                Assert.Equal((int)(g.ExtendedSettingsUp.CurrentLimitAmps / 0.007m), q[3] << 8 | q[4]);
            }
        }

        [Fact]
        public void Extract_WritesTheThreeProfilesOfTheSavedConfig()
        {
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                // Only the name is set and no config file is saved first; the profile names are
                // built from it without the .cxo.
                w.Conf.config_file_name = "plane.cxo";
                w.Click("ExtractControllerGearProfilesToolStripMenuItem_Click");
                Assert.True(w.Dialogs.Showed("Gear Profiles Saved"));
                // Each profile is named after the config plus -NG, -MGL or -MGR, and the gear type
                // list is refreshed to hold them.
                Assert.True(new[] { "plane-NG", "plane-MGL", "plane-MGR" }.All(n => File.Exists(Path.Combine(Gears, n + ".gxs"))));
                Assert.Contains("plane-MGL", w.Get<ComboBox>("cmbGearType").Items.Cast<string>());
            }
        }

        [Fact]
        public void GearProfilesTab_ShowsTheChosenProfile_AndSavesItBack()
        {
            WriteProfile("slow", 9000);
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                w.Call("PopulateGearTypeDropDowns");
                ComboBox type = w.Get<ComboBox>("cmbGearType");
                type.SelectedIndex = type.FindStringExact("slow");
                ConfigDL5XX.gearsettings shown = w.Get<ConfigDL5XX.gearsettings>("gearsettings");
                Assert.Equal(9000, shown.Runtime);
                // The grid shows the very object the window holds, so an edit to shown is the same
                // edit the grid would make.
                Assert.Same(shown, w.Get<PropertyGrid>("propertyGrid1").SelectedObject);
                Assert.Equal("slow", w.Get<string>("gearfilename"));

                // Changed through the shared object, then saved back over slow.gxs and read back
                // from disk to check.
                shown.Runtime = 7000;
                w.Click("btnGearProfileSave_Click");
                using (FileStream fs = File.OpenRead(Path.Combine(Gears, "slow.gxs")))
                    Assert.Equal(7000, ((ConfigDL5XX.gearsettings)new XmlSerializer(typeof(ConfigDL5XX.gearsettings)).Deserialize(fs)).Runtime);
            }
        }
    }
}
