/*
 * Finds a single bootloader device and picks its first program-memory region. It writes a firmware
 * image into that region in packets, reads the whole image back to compare, and only then signs
 * and resets the device. Every outcome is reported through Console.WriteLine. The exit code is 0
 * on success and 1 on any failure.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PIC_BL
{
    /// <summary>
    /// Flashes a firmware image (a raw binary for the start of program memory) through the
    /// bootloader: erase, program packet by packet, read back to verify, sign and reset.
    /// Started with no image (as the Flash menu starts it), it asks for one and shows what it
    /// says in a message box.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // With a path argument, messages go to the normal console. Without one, output is
            // captured in a StringWriter and shown in a single message box after Flash returns.
            if (args.Length > 0)
                return Flash(args[0]);
            StringWriter said = new StringWriter();
            Console.SetOut(said);
            int result = Flash(null);
            MessageBox.Show(said.ToString(), "PIC_BL");
            return result;
        }

        static int Flash(string file)
        {
            USB usb = new USB();
            if (usb.FindDevice().return_value != USB.FindDeviceReturn.return_values.SingleDeviceFound)
            {
                Console.WriteLine("No bootloader device found.");
                return 1;
            }
            query_info info = usb.QueryDevice();
            if (info == null)
            {
                Console.WriteLine("The bootloader did not answer.");
                return 1;
            }
            int start = -1, length = 0;
            // Stops at the end marker or after six regions, because 3 + 9 * n < 55 holds only for
            // n from 0 to 5.
            for (int n = 0; info.RegionType(n) != USB.MEMORY_REGION_END && 3 + 9 * n < 55; n++)
            {
                Console.WriteLine("{0}: 0x{1:X} - 0x{2:X}", usb.GetTypeString(info.RegionType(n)),
                    info.RegionAddress(n), info.RegionAddress(n) + info.RegionSize(n) - 1);
                // Only the first program-memory region is kept; later ones are printed but not
                // used.
                if (info.RegionType(n) == USB.MEMORY_REGION_PROGRAM_MEM && start < 0)
                {
                    start = info.RegionAddress(n);
                    length = info.RegionSize(n);
                }
            }
            if (file == null)
                using (OpenFileDialog dialog = new OpenFileDialog { Title = "Firmware image" })
                    if (dialog.ShowDialog() == DialogResult.OK)
                        file = dialog.FileName;
            if (file == null || !File.Exists(file))
            {
                Console.WriteLine(file == null ? "No firmware image chosen." : "Firmware image not found: " + file);
                return 1;
            }
            byte[] image = File.ReadAllBytes(file);
            // An empty image passes this check, skips both loops below, and is still signed and
            // reset.
            if (start < 0 || image.Length > length)
            {
                Console.WriteLine("The image does not fit in program memory.");
                return 1;
            }
            int size = Math.Min((int)info.BytesPerPacket, 58);
            usb.Erase();
            for (int off = 0; off < image.Length; off += size)
            {
                packet p = new packet();
                p.Command = USB.PROGRAM_DEVICE;
                p.Address = start + off;
                p.Size = (byte)Math.Min(size, image.Length - off);
                // Data sits at the end of the 64-byte buffer. For a 100-byte image in 58-byte
                // packets, the second packet has Size 42 at Address start + 58 and is copied into
                // bytes 22 to 63.
                Array.Copy(image, off, p.bytes, 64 - p.Size, p.Size);
                usb.Program(p);
            }
            usb.ProgramComplete();
            // Read-back uses the same chunks and right alignment as programming, so byte i of a
            // reply is at 64 - n + i. A null reply fails at the first byte of its chunk.
            for (int off = 0; off < image.Length; off += size)
            {
                byte n = (byte)Math.Min(size, image.Length - off);
                packet p = usb.ReadData(start + off, n);
                for (int i = 0; i < n; i++)
                    if (p == null || p.bytes[64 - n + i] != image[off + i])
                    {
                        Console.WriteLine("Verify failed at 0x{0:X}.", start + off + i);
                        return 1;
                    }
            }
            // Signing and reset happen only after every byte has matched.
            usb.Sign();
            usb.Reset();
            Console.WriteLine("Programmed and verified {0} bytes at 0x{1:X}.", image.Length, start);
            return 0;
        }
    }
}
