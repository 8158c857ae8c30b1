/*
 * Loads and saves gear profiles as XML files in the gear config folder, and builds the server
 * folder, login and requests used to put controller config files on an FTP server. The dropdown
 * handler reads a profile into gearsettings and records its name in gearfilename, and the save
 * button needs both to write the same file back. Every server call goes through FtpRequest, which
 * takes its login from the program settings and is given addresses built by FTPURL, so the extra
 * folder in ftp_path_add applies to listing, creating and deleting alike. The two check methods
 * decide from conf.config_file_name whether a send may go ahead.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RALRIRO
{
    public partial class Form1
    {
        #region Gear Profiles tab

        /// <summary>Loads the chosen profile into gearsettings and shows it in the grid.</summary>
        private void cmbGearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list raises the event with index -1, and nothing is loaded then.
            if (cmbGearType.SelectedIndex < 0) return;
            string fn = cmbGearType.Items[cmbGearType.SelectedIndex].ToString();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigDL5XX.gearsettings));
                // The item text is the file name without its extension: item "Retract" opens
                // GearConfigDirectory + "Retract.gxs", so the directory string must end with a
                // separator.
                using (FileStream fs = File.Open(GearConfigDirectory + fn + ".gxs", FileMode.Open, FileAccess.Read))
                    gearsettings = (ConfigDL5XX.gearsettings)serializer.Deserialize(fs);
                // These are set only after a successful read, so a failed load leaves the previous
                // profile's object and name in place for Save.
                gearfilename = fn;
                propertyGrid1.SelectedObject = gearsettings;
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading the gear profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Writes the shown profile back to its file.</summary>
        private void btnGearProfileSave_Click(object sender, EventArgs e)
        {
            // With nothing loaded there is no file to write to.
            if (gearsettings == null || gearfilename == "") return;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigDL5XX.gearsettings));
                // FileMode.Create truncates an existing file, so a shorter profile fully replaces
                // a longer old one.
                using (FileStream fs = File.Open(GearConfigDirectory + gearfilename + ".gxs", FileMode.Create, FileAccess.Write))
                    serializer.Serialize(fs, gearsettings);
                MessageBox.Show("The profile has been saved.", "Gear Profile Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error saving the profile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Server files

        /// <summary>The server folder, from the program's settings, with the user's extra folder.</summary>
        private string FTPURL()
        {
            // Trimming and then adding the slash gives exactly one trailing slash: a setting of
            // "base" or "base/" both become "base/".
            string url = ConfigurationManager.AppSettings["FtpUrl"].TrimEnd('/') + "/";
            // With ftp_path_add "club" the result is "base/club/".
            return ftp_path_add == "" ? url : url + ftp_path_add + "/";
        }

        private string FTPUN()
        {
            return ConfigurationManager.AppSettings["FtpUser"];
        }

        private string FTPPSW()
        {
            return ConfigurationManager.AppSettings["FtpPassword"];
        }

        private FtpWebResponse FtpRequest(string url, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = new NetworkCredential(FTPUN(), FTPPSW());
            // The timeout is in milliseconds, so a server that has not answered within 10 seconds
            // makes GetResponse throw a WebException.
            request.Timeout = 10000;
            // The caller owns the returned response and has to close or dispose it.
            return (FtpWebResponse)request.GetResponse();
        }

        /// <summary>Creates the extra folder on the server; one that exists already stays.</summary>
        private void FTPFilePathExists()
        {
            if (ftp_path_add == "") return;
            try
            {
                // MakeDirectory goes to the folder address itself, which ends in the extra folder.
                FtpRequest(FTPURL(), WebRequestMethods.Ftp.MakeDirectory).Close();
            }
            catch (WebException ex)
            {
                // A WebException that carries an FTP response means the server answered, for
                // example because the folder is already there, and is ignored; failures with no
                // server reply, such as a timeout, go to the caller.
                if (!(ex.Response is FtpWebResponse)) throw;
            }
        }

        private bool FTPFileExists(string name)
        {
            // Each listed line is cut to its last path part before the case-sensitive comparison,
            // so entries given with a path still match.
            using (FtpWebResponse r = FtpRequest(FTPURL(), WebRequestMethods.Ftp.ListDirectory))
            using (StreamReader reader = new StreamReader(r.GetResponseStream()))
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    if (Path.GetFileName(line) == name) return true;
            return false;
        }

        private bool FtpDeleteFile(string name)
        {
            // A failed delete surfaces as a thrown WebException, so whenever this returns at all
            // it returns true.
            FtpRequest(FTPURL() + name, WebRequestMethods.Ftp.DeleteFile).Close();
            return true;
        }

        /// <summary>The server name of the current config: this installation's guid, ftp_sep, the file name.</summary>
        private string MakeFTPFileNameCP()
        {
            // The guid prefix keeps configs with the same file name but different guids apart in
            // one server folder.
            return guid + ftp_sep + conf.config_file_name;
        }

        private string GetFileNameCP()
        {
            return ControllerConfigDirectory + conf.config_file_name;
        }

        /// <summary>The file on disk is what is sent: offer to save the current settings into it first.</summary>
        private bool CheckLastSave()
        {
            // An unnamed or default config has no file of the user's own to refresh, so no
            // question is asked.
            if (conf.config_file_name == "" || conf.config_file_name == "default.cxo") return true;
            DialogResult r = MessageBox.Show("The saved file " + conf.config_file_name + " is sent to the server.\n\rSave your current settings into it first?",
                "Send Files", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Yes) saveConfigFileToolStripMenuItem_Click(null, null);
            // Yes and No both let the send continue; only Cancel stops it.
            return r != DialogResult.Cancel;
        }

        /// <summary>A config without a name of its own goes through Save As; backing out stops the send.</summary>
        private bool CheckForDefaultConfigFileSave()
        {
            if (conf.config_file_name == "" || conf.config_file_name == "default.cxo")
                saveConfigFileAsBody();
            // The name is tested again after the dialog, so a Save As that leaves it empty or
            // default returns false.
            return conf.config_file_name != "" && conf.config_file_name != "default.cxo";
        }

        #endregion
    }
}
