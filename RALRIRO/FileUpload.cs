namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Shows the progress of a send to the server, one numbered line at a time.</summary>
    public class FileUpload : Form
    {
        public Point l;
        readonly Label[] info = new Label[5];

        public FileUpload()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(420, 140);
            for (int i = 0; i < info.Length; i++)
                Controls.Add(info[i] = new Label { AutoSize = true, Left = 12, Top = 12 + 24 * i });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Location = l;
        }

        /// <summary>Sets line 1 to 5.</summary>
        public void SetInfoLabel(int line, string text)
        {
            info[line - 1].Text = text;
            info[line - 1].Refresh();
        }
    }
}
