// STAND-IN DEVICES: there is no landing-gear controller and no bootloader on this machine, so
// these plain stand-ins answer the commands that RALRIRO/USB.cs and PIC_BL/USB.cs
// send, in the byte layout those files parse (65-byte reports: [0] report ID, [1] command).
// A read gives back what the matching set stored; nothing else is a fixed answer.
using System;
using System.Collections.Generic;

namespace HIDLibrary
{
    public abstract class StandInDevice
    {
        static readonly Dictionary<int, StandInDevice> devices = new Dictionary<int, StandInDevice>();

        /// <summary>Every report the device received, oldest first.</summary>
        public readonly List<byte[]> Received = new List<byte[]>();

        /// <summary>The one stand-in behind a vid:pid; it keeps its state while the program runs.</summary>
        public static StandInDevice For(int vid, int pid)
        {
            lock (devices)
            {
                StandInDevice d;
                if (!devices.TryGetValue(vid << 16 | pid, out d))
                    devices[vid << 16 | pid] = d = pid == 0x3C ? (StandInDevice)new BootloaderStandIn() : new ControllerStandIn();
                return d;
            }
        }

        /// <summary>Forgets every stand-in, as if each device were new.</summary>
        public static void Reset() { lock (devices) devices.Clear(); }

        internal byte[] Answer(byte[] report)
        {
            lock (Received) Received.Add(report);
            byte[] reply = new byte[65];
            reply[1] = report[1];
            return Answer(report, reply) ? reply : null;
        }

        /// <summary>Handles one report; fills reply and returns true when the command has one.</summary>
        protected abstract bool Answer(byte[] request, byte[] reply);

        protected static void Copy(byte[] from, int start, byte[] to, int at, int count)
        {
            Array.Copy(from, start, to, at, count);
        }
    }

    /// <summary>The landing-gear controller: a DL500 (type 1, hardware 5.1, firmware 6.32).</summary>
    public class ControllerStandIn : StandInDevice
    {
        readonly Dictionary<int, byte[]> stored = new Dictionary<int, byte[]>();
        byte steerMode, configValid, seqPos = 4, pendingSeqPos;
        readonly byte[] failReason = new byte[3];
        int serial;

        byte[] Stored(int key)
        {
            byte[] r;
            return stored.TryGetValue(key, out r) ? r : new byte[65];
        }

        protected override bool Answer(byte[] q, byte[] r)
        {
            switch (q[1])
            {
                case 0x11: stored[0x1100 | q[2] << 4 | q[4]] = q; return false;          // servo sequence
                case 0x18: stored[0x1800 | q[2]] = q; steerMode = q[8]; return false;   // steering servo
                case 0x1A: case 0x50: case 0x51: case 0x52: stored[q[1] << 8] = q; return false;
                case 0x20: case 0x25: case 0x26: stored[q[1] << 8 | q[2]] = q; return false;
                case 0x30: stored[0x3000] = q; return false;                            // timer
                case 0x42: configValid = q[2]; return false;
                case 0x48: serial = q[2] << 8 | q[3]; return false;
                case 0x4B:                                                              // stick sequence
                    if (q[2] == 6) { seqPos = 1; pendingSeqPos = 3; }
                    if (q[2] == 7) { seqPos = 2; pendingSeqPos = 4; }
                    return false;
                case 0x59: if (q[2] < 3) failReason[q[2]] = q[3]; return false;
                case 0x19:
                    for (int s = 0; s < 2; s++) Copy(Stored(0x1800 | s), 3, r, 2 + 5 * s, 5);
                    r[13] = steerMode;
                    return true;
                case 0x23:
                    Copy(failReason, 0, r, 47, 3);
                    // While the gear moves, each motor draws a run current (1 = 7 mA).
                    for (int m = 0; m < 3 && (seqPos == 1 || seqPos == 2); m++) r[3 + 2 * m] = (byte)(100 + 10 * m);
                    r[52] = seqPos;
                    if (pendingSeqPos != 0) { seqPos = pendingSeqPos; pendingSeqPos = 0; }
                    return true;
                case 0x32: Copy(Stored(0x3000), 2, r, 2, 2); return true;
                case 0x43: r[2] = configValid; return true;
                case 0x46:
                    r[3] = 5; r[5] = 1; r[7] = 6; r[9] = 32;
                    for (int i = 0; i < 7; i++) r[10 + i] = (byte)"STANDIN"[i];
                    r[20] = (byte)(serial >> 8); r[21] = (byte)serial;
                    return true;
                case 0x47: r[2] = 1; return true;
                case 0x53:
                    Copy(Stored(0x5000), 2, r, 2, 7);
                    Copy(Stored(0x5100), 2, r, 9, 7);
                    r[18] = Stored(0x5200)[2];
                    Copy(Stored(0x1A00), 2, r, 19, 2);
                    return true;
                case 0x5A: MotorParams(q[2], r); return true;
                case 0x5B:
                    byte[] s1 = Stored(0x1100 | q[2] << 4 | q[3]);
                    r[2] = q[2]; r[3] = q[3]; r[4] = s1[3]; r[5] = s1[5];
                    Copy(s1, 6, r, 6, 8);                                               // ep max/min, start, end
                    r[42] = s1[14];
                    return true;
                default: return false;
            }
        }

        void MotorParams(byte motor, byte[] r)
        {
            byte[] up = Stored(0x2500 | motor), down = Stored(0x2600 | motor), seq = Stored(0x2000 | motor);
            Copy(up, 3, r, 2, 2);       // current limit up
            Copy(up, 10, r, 4, 2);      // runtime
            Copy(up, 17, r, 6, 2);      // wait for motor to start
            r[8] = up[12];              // trigger point
            Copy(up, 13, r, 9, 2);      // stop before reverse
            Copy(up, 15, r, 11, 2);     // untension off, on
            Copy(up, 5, r, 13, 4);      // delay start up, start down
            r[17] = up[9];              // reverse pulses
            Copy(seq, 5, r, 18, 4);     // start, end of sequence
            Copy(seq, 9, r, 22, 2);     // sequence length (max runtime)
            r[24] = seq[4];             // direction
            Copy(down, 13, r, 27, 2);
            Copy(down, 15, r, 29, 2);
            r[31] = down[9];
            Copy(down, 3, r, 32, 2);
        }
    }

    /// <summary>The bootloader: program memory 0x1000..0x7FFF, filled with 0xFF until programmed.</summary>
    public class BootloaderStandIn : StandInDevice
    {
        public const int ProgramStart = 0x1000, ProgramLength = 0x7000;
        public readonly byte[] Memory = new byte[ProgramStart + ProgramLength];
        public bool Signed, ResetDone;

        public BootloaderStandIn() { Erase(); }

        void Erase()
        {
            for (int i = ProgramStart; i < Memory.Length; i++) Memory[i] = 0xFF;
            Signed = false;
        }

        protected override bool Answer(byte[] q, byte[] r)
        {
            int address = q[2] | q[3] << 8 | q[4] << 16 | q[5] << 24, size = q[6];
            switch (q[1])
            {
                case 0x02:                                  // QUERY_DEVICE
                    r[2] = 56;                              // bytes per packet
                    r[3] = 1;                               // device family
                    r[4] = 0x01;                            // program memory region
                    BitConverter.GetBytes(ProgramStart).CopyTo(r, 5);
                    BitConverter.GetBytes(ProgramLength).CopyTo(r, 9);
                    r[13] = 0xFF;                           // end of regions
                    return true;
                case 0x04: Erase(); return false;
                case 0x05:                                  // data is right-justified in the report
                    if (address >= ProgramStart && address + size <= Memory.Length)
                        Copy(q, 65 - size, Memory, address, size);
                    return false;
                case 0x07:
                    Copy(q, 2, r, 2, 5);
                    if (address >= ProgramStart && address + size <= Memory.Length)
                        Copy(Memory, address, r, 65 - size, size);
                    return true;
                case 0x09: Signed = true; return false;
                case 0x08: ResetDone = true; return false;
                default: return false;
            }
        }
    }
}
