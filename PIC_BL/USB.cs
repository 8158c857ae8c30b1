/*
 * Drives a USB HID bootloader from the PC side. FindDevice opens the single matching HID device.
 * After that, each command method builds an output report with a zero report ID byte and a command
 * code, then writes it with a 2000 ms timeout. The query and read commands also block on a reply
 * and copy it into a 64-byte object. packet and unlock wrap 64-byte buffers whose fields sit at
 * fixed offsets through the helper base. bDeviceIsConnected is set by FindDevice and cleared on
 * removal, and each command method checks it first, so nothing is sent until FindDevice succeeds.
 */
using System;
using HIDLibrary;

namespace PIC_BL
{
    /// <summary>
    /// A 64-byte command/response buffer: Command at offset 0, Address through the helper at offset
    /// 1, Size at offset 5 and a 58-byte Data area from offset 6 to 63.
    /// </summary>
    public class packet : helper
    {
        public packet()
        {
            bytes = new byte[64];
            // Bytes 7 through 63 start as 0xff and bytes 0 through 6 stay zero, so a field the
            // caller never sets reads as one of these defaults.
            for (byte i = 7; i < 64; i++) bytes[i] = 0xff;
        }

        public byte Command { get { return makebyte(0); } set { setbyte(0, value); } }
        public int Address { get { return makelong(1); } set { setlong(1, value); } }
        public byte Size { get { return makebyte(5); } set { setbyte(5, value); } }
        public byte[] Data
        {
            get
            {
                // Returns a copy, so changing the returned array does not change the packet; use
                // the setter to write data back.
                byte[] d = new byte[58];
                Array.ConstrainedCopy(bytes, 6, d, 0, 58);
                return d;
            }
            set
            {
                // Writes the given bytes in order starting at offset 6 and leaves the rest of the
                // buffer unchanged.
                byte i = 0;
                foreach (var v in value)
                    bytes[6 + i] = value[i++];
            }
        }
    }

    /// <summary>
    /// A zeroed 64-byte buffer carrying only a command code at offset 0 and a value at offset 1.
    /// </summary>
    public class unlock : helper
    {
        public unlock()
        {
            bytes = new byte[64];
        }

        public byte Command { get { return makebyte(0); } set { setbyte(0, value); } }
        public byte UnlockValue { get { return makebyte(1); } set { setbyte(1, value); } }
    }

    public class USB
    {
        public const byte QUERY_DEVICE = 0x02;
        public const byte UNLOCK_CONFIG = 0x03;
        public const byte ERASE_DEVICE = 0x04;
        public const byte PROGRAM_DEVICE = 0x05;
        public const byte PROGRAM_COMPLETE = 0x06;
        public const byte GET_DATA = 0x07;
        public const byte RESET_DEVICE = 0x08;
        public const byte SIGN_FLASH = 0x09;
        public const byte QUERY_EXTENDED_INFO = 0x0C;

        //QueryDevice return values
        public const byte MEMORY_REGION_PROGRAM_MEM = 0x01;
        public const byte MEMORY_REGION_EEDATA = 0x02;
        public const byte MEMORY_REGION_CONFIG = 0x03;
        public const byte MEMORY_REGION_USERID = 0x04;
        public const byte MEMORY_REGION_END = 0xFF;
        public const byte BOOTLOADER_V1_01_OR_NEWER_FLAG = 0xA5;

        public bool bDeviceIsConnected;
        public bool bDeviceIsSetup;

        public HidDevice HidDevice;
        HidDevice[] HidDeviceList1;

        /// <summary>
        /// The outcome of FindDevice. Only SingleDeviceFound means HidDevice has been opened and
        /// assigned.
        /// </summary>
        public struct FindDeviceReturn
        {
            public enum return_values
            {
                MoreThanOneTypeOfDeviceFound = 0,
                SingleDeviceFound,
                NoDevicesFound
            }
            public return_values return_value;
            public string HW_Type;
        }
        public delegate void DeviceInsert(Object sender, FindDeviceReturnEventArgs e);
        public delegate void DeviceRemove(Object sender, FindDeviceReturnEventArgs e);

        /// <summary>
        /// Turns a region or flag byte from a query reply into a display label, for example 0x02
        /// gives "EEPROM". Any code not in the list gives "Code Not Found".
        /// </summary>
        public string GetTypeString(byte type)
        {
            switch (type)
            {
                case USB.MEMORY_REGION_PROGRAM_MEM:
                    return "Program Memory";
                case USB.MEMORY_REGION_EEDATA:
                    return "EEPROM";
                case USB.MEMORY_REGION_CONFIG:
                    return "CONFIG";
                case USB.MEMORY_REGION_USERID:
                    return "USer ID";
                case USB.MEMORY_REGION_END:
                    return "Memory Region End";
                case USB.BOOTLOADER_V1_01_OR_NEWER_FLAG:
                    return "Bootloader Flag";
            }
            return "Code Not Found";
        }

        public class FindDeviceReturnEventArgs : EventArgs
        {
            public FindDeviceReturn fdr;
        }

        public event DeviceInsert DeviceInsertEvent;

        /// <summary>
        /// The null check lets the class run with no subscriber attached.
        /// </summary>
        protected virtual void RaiseDeviceInsertEvent(FindDeviceReturnEventArgs e)
        {
            // Raise the event by using the () operator.
            if (DeviceInsertEvent != null)
                DeviceInsertEvent(this, e);
        }

        public event DeviceRemove DeviceRemoveEvent;

        protected virtual void RaiseDeviceRemoveEvent(FindDeviceReturnEventArgs e)
        {
            // Raise the event by using the () operator.
            if (DeviceRemoveEvent != null)
                DeviceRemoveEvent(this, e);
        }

        /// <summary>
        /// Exactly one matching device is required. With none or several, nothing is opened,
        /// bDeviceIsConnected keeps its previous value and no event is raised.
        /// </summary>
        public FindDeviceReturn FindDevice()
        {
            FindDeviceReturn f = new FindDeviceReturn();
            f.return_value = FindDeviceReturn.return_values.NoDevicesFound;
            // Filters HID devices by vendor ID 0x04D8 and product ID 60.
            HidDeviceList1 = HidDevices.Enumerate(0x04D8, 60);
            if (HidDeviceList1.Length > 1)
            {
                f.return_value = FindDeviceReturn.return_values.MoreThanOneTypeOfDeviceFound;
                return f;
            }
            else if (HidDeviceList1.Length == 0)
            {
                f.return_value = FindDeviceReturn.return_values.NoDevicesFound;
                return f;
            }
            else //HidDeviceList1.Length = 1 (case we want)
            {
                HidDevice = HidDeviceList1[0];
                int i = HidDevice.Attributes.Version;
                bDeviceIsConnected = true;
                // Opens both reads and writes non-overlapped, so the Write and Read calls in the
                // command methods block the calling thread.
                HidDevice.Open(HidDevice.DeviceMode.NonOverlapped, HidDevice.DeviceMode.NonOverlapped);
                // Handlers are added again on every successful call, so calling FindDevice
                // repeatedly on the same device object stacks up subscriptions.
                HidDevice.Inserted += HidDevice_Inserted;
                HidDevice.Removed += HidDevice_Removed;
                f.return_value = FindDeviceReturn.return_values.SingleDeviceFound;
                //Notify PC application the device has been inserted.
                FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
                e.fdr = f;
                RaiseDeviceInsertEvent(e);
                return f;
            }
        }

        /// <summary>
        /// Removal clears bDeviceIsConnected and raises DeviceRemoveEvent. After that every command
        /// method returns early (null or nothing) until FindDevice succeeds again.
        /// </summary>
        private void HidDevice_Removed()
        {
            // fdr is left at its default value, so removal handlers see return_value 0
            // (MoreThanOneTypeOfDeviceFound) and a null HW_Type.
            FindDeviceReturnEventArgs e = new FindDeviceReturnEventArgs();
            bDeviceIsConnected = false;
            RaiseDeviceRemoveEvent(e);
        }

        private void HidDevice_Inserted()
        {
        }

        /// <summary>
        /// Sends QUERY_DEVICE and waits for one reply. Returns null if not connected, if Read gives
        /// null, or if the reply holds fewer than 63 bytes.
        /// </summary>
        public query_info QueryDevice()
        {
            if (!bDeviceIsConnected) return null;
            HidDeviceData inData;

            // One byte shorter than the reported output report length. Only the report ID and the
            // command byte are set; the rest stays zero.
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = QUERY_DEVICE;
            HidDevice.Write(buf, 2000); //Blocking function, unless an "overlapped" structure is used.
            inData = HidDevice.Read();
            if (inData == null)
            { return null; }
            else if (inData.Data.Length < 63)
            { return null; }
            else
            {
                query_info p = new query_info();
                // Drops the first received byte and copies the next 64 into the result.
                Array.ConstrainedCopy(inData.Data, 1, p.bytes, 0, 64);
                return p;
            }
        }


        /// <summary>
        /// Same exchange as QueryDevice but with QUERY_EXTENDED_INFO, filling an extended_info
        /// object instead.
        /// </summary>
        public extended_info QueryExtendedInfo()
        {
            if (!bDeviceIsConnected) return null;
            HidDeviceData inData;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = QUERY_EXTENDED_INFO;
            HidDevice.Write(buf, 2000); //Blocking function, unless an "overlapped" structure is used.
            inData = HidDevice.Read();
            if (inData == null)
            { return null; }
            else if (inData.Data.Length < 63)
            { return null; }
            else
            {
                extended_info p = new extended_info();
                Array.ConstrainedCopy(inData.Data, 1, p.bytes, 0, 64);
                return p;
            }
        }
        /// <summary>
        /// Requests packet_size bytes starting at address and returns the reply as a packet, whose
        /// 0xff defaults are overwritten by the 64 copied bytes.
        /// </summary>
        public packet ReadData(int address, byte packet_size)
        {
            HidDeviceData inData;
            if (!bDeviceIsConnected) return null;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength-1];
            buf[0] = 0x00; //Report ID byte. Should be zero for PIC USB firmware.
            buf[1] = GET_DATA;
            // Address goes out low byte first. For example, 0x00012345 gives buf[2]=0x45,
            // buf[3]=0x23, buf[4]=0x01 and buf[5]=0x00.
            buf[2] = (byte)(address);
            buf[3] = (byte)(address >> 8);
            buf[4] = (byte)(address >> 16);
            buf[5] = (byte)(address >> 24);
            buf[6] = packet_size;
            HidDevice.Write(buf, 2000); //Blocking function, unless an "overlapped" structure is used.
            inData = HidDevice.Read();
            if (inData == null)
            { return null; }
            else if (inData.Data.Length < 63)
            { return null; }
            else
            {
                packet p = new packet();
                Array.ConstrainedCopy(inData.Data, 1, p.bytes, 0, 64);
                return p;
            }
        }

        /// <summary>
        /// Fire-and-forget: nothing is read back, so the caller gets no confirmation that the erase
        /// finished.
        /// </summary>
        public void Erase()
        {
            if (!bDeviceIsConnected) return;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength-1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = ERASE_DEVICE;
            HidDevice.Write(buf, 2000);

        }

        /// <summary>
        /// Copies the packet header into the report and right-aligns its data so the last data byte
        /// lands at buf[64]. No reply is read.
        /// </summary>
        public void Program(packet p)
        {
            if (!bDeviceIsConnected) return;
            // Uses the full output report length because the data loop writes up to index 64,
            // which needs a length of at least 65.
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength];
            buf[0] = 0x00; //Report ID byte. Should be zero for PIC USB firmware.
            buf[1] = p.Command; //Should be 0x05
            buf[2] = (byte)(p.Address);
            buf[3] = (byte)(p.Address >> 8);
            buf[4] = (byte)(p.Address >> 16);
            buf[5] = (byte)(p.Address >> 24);
            buf[6] = p.Size; //The number of data bytes in the packet
            // The data sent is the last Size bytes of p.bytes, not the bytes at the start of Data.
            // For Size 58, p.bytes[6..63] go to buf[7..64], which matches a full Data area. For
            // Size 8, only p.bytes[56..63] are sent, into buf[57..64].
            for (int i = 0; i < p.Size; i++) //Start filling data in from end of buffer
            {
                buf[64 - p.Size + i + 1] = p.bytes[64 - p.Size + i]; //Data
            }
            HidDevice.Write(buf, 2000); //Blocking function, unless an "overlapped" structure is used.
        }

        /// <summary>
        /// Sends PROGRAM_COMPLETE with no payload and reads no reply.
        /// </summary>
        public void ProgramComplete()
        {
            if (!bDeviceIsConnected) return;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength-1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = PROGRAM_COMPLETE;
            HidDevice.Write(buf, 2000);
        }

        /// <summary>
        /// Sends RESET_DEVICE and reads no reply. Whether the device then drops off the bus and
        /// triggers HidDevice_Removed depends on the device.
        /// </summary>
        public void Reset()
        {
            if (!bDeviceIsConnected) return;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = RESET_DEVICE;
            HidDevice.Write(buf, 2000);
        }

        /// <summary>
        /// Sends SIGN_FLASH with no payload and reads no reply.
        /// </summary>
        public void Sign()
        {
            if (!bDeviceIsConnected) return;
            byte[] buf = new byte[HidDevice.Capabilities.OutputReportByteLength - 1];
            buf[0] = 0x00; //Report ID byte.
            buf[1] = SIGN_FLASH;
            HidDevice.Write(buf, 2000);
        }
    }
}
