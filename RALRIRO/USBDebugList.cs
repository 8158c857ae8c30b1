/*
 * A form whose single list box fills the window and collects the lines passed to AddItem.
 */
namespace RALRIRO
{
    using System.Windows.Forms;

    /// <summary>Lists the USB commands sent while USB.debug is on.</summary>
    public class USBDebugList : Form
    {
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        public USBDebugList()
        {
            Text = "USB Debug";
            Controls.Add(list);
        }

        public void AddItem(string s)
        {
            list.Items.Add(s);
            // Making the last index the top row scrolls the list so the newest line stays visible.
            list.TopIndex = list.Items.Count - 1;
        }
    }
}
