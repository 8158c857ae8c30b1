namespace RALRIRO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Asks for an optional code; the code names an extra folder on the server.</summary>
    public class UserFilterCode : Form
    {
        public Point l;
        public string code = "";
        readonly TextBox tbCode = new TextBox { Left = 12, Top = 36, Width = 260 };

        public UserFilterCode()
        {
            Text = "Server Folder Code";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(284, 104);
            Button ok = new Button { Text = "OK", Left = 116, Top = 68, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "No Code", Left = 197, Top = 68, DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Code for a folder of your own (leave empty for none):", AutoSize = true, Left = 12, Top = 12 });
            Controls.AddRange(new Control[] { tbCode, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Location = l;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            code = DialogResult == DialogResult.OK ? tbCode.Text.Trim() : "";
            base.OnFormClosed(e);
        }
    }
}
