/*
 * Uploads the current config file to an FTP server from the menu. It first needs the last-save
 * check and the default-config check to pass, then asks for a code that it keeps in ftp_path_add.
 * Next it opens a progress window, makes sure the server path exists, deletes any remote file with
 * the same name and uploads with STOR. Progress and the final result appear in the window's info
 * labels, and any exception ends the upload with an error message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RALRIRO
{
    public partial class Form1 : Form
    {
        private void sendFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool b_deleted = false;
            string s_deleted = "";
            // Reset before the dialog fills it again.
            ftp_path_add = ""; // initialise to blank

            //1. - check all saved
            if (!CheckLastSave()) return;

            //2. - check dafult location for changes then save as default
            if (!CheckForDefaultConfigFileSave()) return;

            Application.DoEvents();

            //3. - Ask about creating a specific folder for log files on server
            UserFilterCode ufc = new UserFilterCode();
            ufc.l = this.Location;
            ufc.ShowDialog();
            ftp_path_add = ufc.code;
            ufc.Dispose();

                FileUpload f = new FileUpload(); f.l = this.Location;
            f.Text = "File Upload";
            f.Show();
            f.Location = new Point(this.Location.X + (this.Size.Width / 2), this.Location.Y + (this.Size.Height / 2));

            // 4. Path_Exists

            try {
                FTPFilePathExists();

                // b_deleted lets the "Done" text say that a previous file was replaced.
                if (FTPFileExists(MakeFTPFileNameCP())==true) { b_deleted = FtpDeleteFile(MakeFTPFileNameCP()); }

                using (WebClient client = new WebClient()) {
                    client.Credentials = new NetworkCredential(FTPUN(), FTPPSW());
                    f.SetInfoLabel(1, "Uploading " + conf.config_file_name);
                    Application.DoEvents();
                    Sleep(200); // so message box has time to do its thang

                    client.UploadFile(FTPURL() + MakeFTPFileNameCP(), "STOR", GetFileNameCP());

                    s_deleted = " - Done";
                    if (b_deleted) { s_deleted += " ( Previous file was Replaced )"; }
                    f.SetInfoLabel(1, "Uploading " + conf.config_file_name + s_deleted);

                }
            }
            catch (Exception) {
                f.SetInfoLabel(5, "There was a problem uploading the files");
                f.SetInfoLabel(1, "");
                return;
            }


            f.SetInfoLabel(5, "All Files Uploaded");
        }
    }
}
