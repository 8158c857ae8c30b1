using System;
using System.IO;
using System.Linq;
using HIDLibrary;
using Xunit;

namespace Tests
{
    /// <summary>PIC_BL's USB class and its start against the bootloader stand-in.</summary>
    [Collection("ui")]
    public class BootloaderTests
    {
        public BootloaderTests() { Plug.Reset(); }

        static string Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { PIC_BL.Program.Main(args); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        [Fact]
        public void Program_ThenReadData_GivesBackWhatWasProgrammed_AndUnplugIsReported()
        {
            Plug.Devices(Plug.Bootloader);
            PIC_BL.USB usb = new PIC_BL.USB();
            usb.FindDevice();
            PIC_BL.packet p = new PIC_BL.packet { Command = PIC_BL.USB.PROGRAM_DEVICE, Address = 0x1234, Size = 16 };
            for (int i = 0; i < 16; i++) p.bytes[48 + i] = (byte)(i * 3);
            usb.Program(p);
            PIC_BL.packet back = usb.ReadData(0x1234, 16);
            Assert.Equal(0x1234, back.Address);
            Assert.Equal(p.bytes.Skip(48), back.bytes.Skip(48));

            int removed = 0;
            usb.DeviceRemoveEvent += (s, e) => removed++;
            Plug.Devices();
            Ui.Pump(1500);
            Assert.Equal(1, removed);
            Assert.Equal(7, new PIC_BL.unlock { UnlockValue = 7 }.UnlockValue);
        }

        [Fact]
        public void Start_FlashesAnImageAndVerifiesIt()
        {
            Plug.Devices(Plug.Bootloader);
            byte[] image = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, image);
            string said = Run(file);
            BootloaderStandIn device = (BootloaderStandIn)StandInDevice.For(0x4d8, 0x3c);
            Assert.Contains("Program Memory: 0x1000 - 0x7FFF", said);
            Assert.Contains("Programmed and verified 1000 bytes at 0x1000.", said);
            Assert.Equal(image, device.Memory.Skip(0x1000).Take(1000));
            Assert.True(device.Signed && device.ResetDone);
        }

        [Fact]
        public void Start_SaysPlainlyWhenNoDeviceOrNoImage()
        {
            Assert.Contains("No bootloader device found.", Run("image.bin"));
            Plug.Devices(Plug.Bootloader);
            Assert.Contains("Firmware image not found: missing.bin", Run("missing.bin"));
        }

        [Fact]
        public void Start_WithNoImage_AsksForOneAndShowsTheResult()
        {
            Plug.Devices(Plug.Bootloader);
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });
            using (Dialogs dialogs = new Dialogs("Open") { FileName = file })
            {
                Run();
                Assert.True(dialogs.Showed("Firmware image"));
                Assert.True(dialogs.Showed("Programmed and verified 5 bytes at 0x1000."));
            }
            using (Dialogs dialogs = new Dialogs("Cancel"))
            {
                Run();
                Assert.True(dialogs.Showed("No firmware image chosen."));
            }
        }
    }
}
