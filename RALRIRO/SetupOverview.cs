namespace RALRIRO
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Help > Setup Overview: the setup guide picture. The guide's art is missing, so it shows a
    /// blank placeholder.
    /// </summary>
    public class SetupOverview : Form
    {
        public SetupOverview()
        {
            Text = "Setup Overview";
            ClientSize = new Size(640, 480);
            Button close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = new Bitmap(640, 440), SizeMode = PictureBoxSizeMode.Zoom });
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
