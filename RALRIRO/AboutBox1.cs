/*
 * Shows a fixed-size About dialog whose labels are built in OnLoad from the product name and
 * version plus three strings set by the caller.
 */
namespace RALRIRO
{
    using System;
    using System.Windows.Forms;

    /// <summary>Help > About: the program and the connected controller's hardware, software and serial.</summary>
    public class AboutBox1 : Form
    {
        /// <summary>
        /// These must be assigned before the form is shown, because OnLoad reads them only once.
        /// </summary>
        public string unit_hw_sw = "", serial = "", sw_release = "";

        public AboutBox1()
        {
            Text = "About " + Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(360, 150);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each line gets its own label 24 pixels below the last, at Top 12, 36, 60 and 84.
            string[] lines = { Application.ProductName + " " + Application.ProductVersion, unit_hw_sw, serial, "Release : " + sw_release };
            for (int i = 0; i < lines.Length; i++)
                Controls.Add(new Label { Text = lines[i], AutoSize = true, Left = 12, Top = 12 + 24 * i });
            Button ok = new Button { Text = "OK", Left = 270, Top = 112, DialogResult = DialogResult.OK };
            ok.Click += (s, a) => Close();
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
