/*
 * Lists files on an FTP server whose names carry this installation's prefix. The user ticks some,
 * they are downloaded next to the program, and events let the main form refresh gear choices and
 * open the configs. The caller must set the connection fields and l before showing the form,
 * because OnLoad uses them at once. The listing runs on the UI thread with a ten-second timeout.
 */
namespace RALRIRO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// Carries a downloaded config's name without the guid and separator prefix, not its full path.
    /// </summary>
    public class CFLoadEventArgs : EventArgs
    {
        public string filename;
    }

    /// <summary>
    /// File > Get Files From Server: lists this installation's files on the FTP server (those
    /// named guid + ftpsep + file name) and downloads the ticked ones, configs (.cxo) into
    /// "Controller Profiles" and gear profiles (.gxs) into "Gear Profiles".
    /// </summary>
    public class CloudFiles : Form
    {
        public delegate void UpdateGearDropDown(object sender, EventArgs e);
        public delegate void ConfigFileLoad(object sender, CFLoadEventArgs e);
        public event UpdateGearDropDown UpdateGearDropDownEvent;
        public event ConfigFileLoad ConfigFileLoadEvent;

        /// <summary>
        /// ftpurl serves as the listing address and as a plain string prefix for downloads: each
        /// file is fetched from ftpurl + guid + ftpsep + name, with nothing inserted between them.
        /// </summary>
        public string guid, ftpurl, ftpun, ftppw, ftpsep;
        /// <summary>
        /// Applied in OnLoad; StartPosition is Manual so this location is kept.
        /// </summary>
        public Point l;

        readonly CheckedListBox files = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 24 };

        public CloudFiles()
        {
            Text = "Get Files From Server";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(360, 300);
            Button get = new Button { Text = "Download", Dock = DockStyle.Bottom };
            get.Click += (s, e) => Download();
            Controls.Add(files);
            Controls.Add(get);
            Controls.Add(status);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Location = l;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpurl);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(ftpun, ftppw);
                request.Timeout = 10000;
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                        if (Path.GetFileName(line).StartsWith(guid + ftpsep))
                            files.Items.Add(Path.GetFileName(line).Substring(guid.Length + ftpsep.Length));
                status.Text = files.Items.Count + " file(s) on the server";
            }
            catch (Exception)
            {
                // Any failure, including the timeout, keeps the names already added and reports
                // only through the status label.
                status.Text = "There was a problem reading the files on the server";
            }
        }

        void Download()
        {
            List<string> configs = new List<string>();
            bool gears = false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(ftpun, ftppw);
                    foreach (string name in files.CheckedItems)
                    {
                        // Anything not ending in .cxo, ignoring case, is treated as a gear
                        // profile.
                        bool config = name.EndsWith(".cxo", StringComparison.OrdinalIgnoreCase);
                        string local = Path.Combine(Application.StartupPath, config ? "Controller Profiles" : "Gear Profiles", name);
                        client.DownloadFile(ftpurl + guid + ftpsep + name, local);
                        if (config) configs.Add(name); else gears = true;
                    }
                }
                status.Text = "Files downloaded";
            }
            catch (Exception)
            {
                status.Text = "There was a problem downloading the files";
            }
            // Events are raised after the try block, so files fetched before a failure are still
            // reported. There is one dropdown refresh for any number of gear files, then one load
            // per config in tick order.
            if (gears && UpdateGearDropDownEvent != null) UpdateGearDropDownEvent(this, EventArgs.Empty);
            foreach (string name in configs)
                if (ConfigFileLoadEvent != null) ConfigFileLoadEvent(this, new CFLoadEventArgs { filename = name });
        }
    }
}
