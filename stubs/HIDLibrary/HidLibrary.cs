// STAND-IN: a small replacement for HIDLibrary.dll, which no package registry serves and which
// talks to Windows' HID API. It holds only the members the two programs call. There is no USB
// here: the devices it finds are the stand-ins in StandInDevices.cs, "plugged in" by the text
// file that the environment variable HID_STANDIN names (one "vid:pid" line in hex per device).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace HIDLibrary
{
    public delegate void InsertedEventHandler();
    public delegate void RemovedEventHandler();

    public class HidDeviceData
    {
        public byte[] Data;
        public HidDeviceData(byte[] data) { Data = data; }
    }

    public class HidDeviceCapabilities { public short OutputReportByteLength = 65; }
    public class HidDeviceAttributes { public int Version; }

    public static class HidDevices
    {
        /// <summary>The vid:pid pairs listed in the HID_STANDIN file; none without the variable.</summary>
        internal static bool IsPlugged(int vid, int pid)
        {
            string file = Environment.GetEnvironmentVariable("HID_STANDIN");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return false;
            try
            {
                return File.ReadAllLines(file).Select(l => l.Trim().Split(':')).Where(p => p.Length == 2)
                    .Any(p => Convert.ToInt32(p[0], 16) == vid && Convert.ToInt32(p[1], 16) == pid);
            }
            catch (IOException) { return false; }
            catch (FormatException) { return false; }
        }

        public static HidDevice[] Enumerate(int vendorId, int productId)
        {
            if (!IsPlugged(vendorId, productId)) return new HidDevice[0];
            return new[] { new HidDevice(vendorId, productId) };
        }
    }

    public class HidDevice
    {
        public enum DeviceMode { NonOverlapped, Overlapped }

        public event InsertedEventHandler Inserted;
        public event RemovedEventHandler Removed;
        public HidDeviceCapabilities Capabilities = new HidDeviceCapabilities();
        public HidDeviceAttributes Attributes = new HidDeviceAttributes { Version = 1 };

        readonly int vid, pid;
        readonly StandInDevice device;
        readonly Queue<byte[]> replies = new Queue<byte[]>();
        Timer watch;
        bool removed;

        internal HidDevice(int vid, int pid)
        {
            this.vid = vid;
            this.pid = pid;
            device = StandInDevice.For(vid, pid);
        }

        public void Open(DeviceMode read, DeviceMode write)
        {
            // Removal is watched from a background thread and reported on the thread that
            // opened the device, when that thread runs a message loop.
            SynchronizationContext context = SynchronizationContext.Current;
            watch = new Timer(_ => { if (context != null) context.Post(__ => CheckPlugged(), null); else CheckPlugged(); }, null, 500, 500);
            if (Inserted != null) Inserted();
        }

        void CheckPlugged()
        {
            lock (replies)
            {
                if (removed || HidDevices.IsPlugged(vid, pid)) return;
                removed = true;
                replies.Clear();
            }
            watch.Dispose();
            if (Removed != null) Removed();
        }

        public bool Write(byte[] data, int timeout)
        {
            CheckPlugged();
            lock (replies)
            {
                if (removed) return false;
                byte[] report = new byte[Capabilities.OutputReportByteLength];
                Array.Copy(data, report, Math.Min(data.Length, report.Length));
                byte[] reply = device.Answer(report);
                if (reply != null) replies.Enqueue(reply);
                return true;
            }
        }

        /// <summary>The reply to the last command; null when the device has none (a timed-out read).</summary>
        public HidDeviceData Read()
        {
            lock (replies)
                return replies.Count == 0 ? null : new HidDeviceData(replies.Dequeue());
        }

        public HidDeviceData Read(int timeout) { return Read(); }
    }
}
