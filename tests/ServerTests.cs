/*
 * Runs the send and get menu commands of a loaded window against an FTP server, and checks the
 * results that the upload and download forms show. UploadResult reads the outcome from the most
 * recently opened FileUpload form and closes it. SetFtpUrl rewrites FtpUrl in the executable's
 * configuration so a test can point the window at an address with no server, then put the original
 * back.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALRIRO;
using Xunit;

namespace Tests
{
    /// <summary>Send Files To Server and Get Files From Server, against the FTP server tests/run starts.</summary>
    [Collection("ui")]
    public class ServerTests
    {
        /// <summary>
        /// The folder where the downloaded config must reappear after the round trip.
        /// </summary>
        static readonly string Configs = Path.Combine(Application.StartupPath, "Controller Profiles");

        public ServerTests()
        {
            Plug.Reset();
        }

        static string UploadResult()
        {
            // Last picks the form just opened by the click; its fifth info label holds the upload
            // result text.
            FileUpload f = Application.OpenForms.OfType<FileUpload>().Last();
            string text = Ui.Get<Label[]>(f, "info")[4].Text;
            f.Close();
            return text;
        }

        [Fact]
        public void Send_ThenGet_BringsTheConfigBackAndLoadsIt()
        {
            using (Window w = MainWindowTests.Loaded("Yes"))
            {
                // 60 is the marker value: it is saved into trip.cxo and must be what comes back
                // after the round trip.
                w.Get<RALRIRONumericUpDown>("tb32").Value = 60;
                w.Conf.config_file_name = "trip.cxo";
                w.Click("sendFilesToolStripMenuItem_Click");
                Assert.Equal("All Files Uploaded", UploadResult());

                // Deleting the local copy means the later File.Exists can only pass if Download
                // wrote it.
                File.Delete(Path.Combine(Configs, "trip.cxo"));
                w.Click("getFilesToolStripMenuItem_Click");
                CloudFiles cf = Application.OpenForms.OfType<CloudFiles>().Last();
                CheckedListBox files = Ui.Get<CheckedListBox>(cf, "files");
                // Only trip.cxo is ticked, so Download fetches just the file that was sent.
                files.SetItemChecked(files.Items.IndexOf("trip.cxo"), true);
                Ui.Call(cf, "Download");
                cf.Close();
                Assert.True(File.Exists(Path.Combine(Configs, "trip.cxo")));

                w.Get<RALRIRONumericUpDown>("tb32").Value = 40;
                // Setting tb32 to 40 and then running timer1_Tick shows the downloaded config
                // being loaded, because the value returns to 60.
                w.Click("timer1_Tick");
                Assert.Equal(60m, w.Get<RALRIRONumericUpDown>("tb32").Value);
            }
        }

        [Fact]
        public void Send_WithTheServerDown_SaysThereWasAProblem()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string url = config.AppSettings.Settings["FtpUrl"].Value;
            // The test expects nothing to listen on this local port, so the upload must fail.
            SetFtpUrl(config, "ftp://127.0.0.1:2129/");
            try
            {
                using (Window w = MainWindowTests.Loaded("Yes"))
                {
                    w.Conf.config_file_name = "trip.cxo";
                    DateTime start = DateTime.Now;
                    w.Click("sendFilesToolStripMenuItem_Click");
                    Assert.Equal("There was a problem uploading the files", UploadResult());
                    // The 20-second bound checks that the failure is reported without a long wait.
                    Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(20));
                }
            }
            finally
            {
                // Restoring in finally keeps later tests on the configured server URL even if this
                // one fails.
                SetFtpUrl(config, url);
            }
        }

        static void SetFtpUrl(Configuration config, string url)
        {
            config.AppSettings.Settings["FtpUrl"].Value = url;
            config.Save();
            // Mono's RefreshSection keeps the configuration it read first: drop it, so the next
            // read takes the saved file.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(system, null);
        }
    }
}
