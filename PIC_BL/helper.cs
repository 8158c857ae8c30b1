using System;

namespace PIC_BL
{
    /// <summary>
    /// Base of the bootloader's packets: a 64-byte body read and written as bytes and as
    /// little-endian 32-bit values, the order in which the bootloader sends addresses.
    /// </summary>
    public class helper
    {
        public byte[] bytes;

        public byte makebyte(int index) { return bytes[index]; }
        public void setbyte(int index, byte value) { bytes[index] = value; }
        public int makelong(int index) { return BitConverter.ToInt32(bytes, index); }
        public void setlong(int index, int value) { BitConverter.GetBytes(value).CopyTo(bytes, index); }
    }

    /// <summary>
    /// QUERY_DEVICE reply: command, bytes per packet, device family, then memory regions of
    /// 9 bytes each (type, address, size) until a type of MEMORY_REGION_END.
    /// </summary>
    public class query_info : helper
    {
        public query_info() { bytes = new byte[64]; }

        public byte BytesPerPacket { get { return makebyte(1); } }
        public byte RegionType(int n) { return makebyte(3 + 9 * n); }
        public int RegionAddress(int n) { return makelong(4 + 9 * n); }
        public int RegionSize(int n) { return makelong(8 + 9 * n); }
    }

    /// <summary>QUERY_EXTENDED_INFO reply.</summary>
    public class extended_info : helper
    {
        public extended_info() { bytes = new byte[64]; }
    }
}
