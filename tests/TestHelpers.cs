using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIDLibrary;
using RALRIRO;

namespace Tests
{
    /// <summary>Reaches Form1's private members, as its own handlers do.</summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            FieldInfo f = o.GetType().GetField(name, All);
            if (f != null) f.SetValue(o, value);
            else o.GetType().GetProperty(name, All).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Runs a wired handler as its control would: (sender, EventArgs).</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
    }

    /// <summary>
    /// Answers the message boxes that open while it lives: with the button named by answer where
    /// the box has it, else OK, else by closing it. Keeps each box's text. Types FileName, where
    /// set, into a file dialog's name box.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        public string Answer, FileName;
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs(string answer = "OK")
        {
            Answer = answer;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    foreach (ComboBox name in f.Controls.OfType<ComboBox>().Where(c => FileName != null && c.DropDownStyle == ComboBoxStyle.DropDown))
                        name.Text = FileName;
                    List<Button> buttons = f.Controls.OfType<Button>().ToList();
                    Button b = buttons.FirstOrDefault(x => x.Text.Replace("&", "") == Answer) ?? buttons.FirstOrDefault(x => x.Text.Replace("&", "") == "OK");
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
        }

        public bool Showed(string part)
        {
            return Seen.Any(s => s.Contains(part));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>Which stand-in devices are plugged in (the HID_STANDIN file), and what they received.</summary>
    static class Plug
    {
        static readonly string file = Path.Combine(Path.GetTempPath(), "hid_standin_tests.txt");
        public const string Controller = "04d8:1002", Bootloader = "04d8:003c";

        public static void Devices(params string[] lines)
        {
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("HID_STANDIN", file);
        }

        /// <summary>A new machine: no device plugged in, every stand-in as new.</summary>
        public static void Reset()
        {
            Devices();
            StandInDevice.Reset();
        }

        public static List<byte[]> Sent(byte command)
        {
            List<byte[]> r = StandInDevice.For(0x4d8, 0x1002).Received;
            lock (r) return r.Where(q => q[1] == command).ToList();
        }

        public static void ClearSent()
        {
            List<byte[]> r = StandInDevice.For(0x4d8, 0x1002).Received;
            lock (r) r.Clear();
        }
    }

    /// <summary>The main window as Program creates it, with the controller stand-in as the test sets it.</summary>
    sealed class Window : IDisposable
    {
        public readonly Form1 Form;
        public readonly Dialogs Dialogs;

        public Window(string answer = "OK")
        {
            Dialogs = new Dialogs(answer);
            Form = new Form1();
        }

        public ConfigDL5XX Conf { get { return Ui.Get<ConfigDL5XX>(Form, "conf"); } }
        public USB Usb { get { return Ui.Get<USB>(Form, "usb"); } }
        public T Get<T>(string name) { return Ui.Get<T>(Form, name); }
        public object Call(string name, params object[] args) { return Ui.Call(Form, name, args); }
        public void Click(string handler) { Ui.Click(Form, handler); }

        /// <summary>One tick of the device timer, which looks for the controller.</summary>
        public void Connect()
        {
            Click("tmrUSBDevice_Tick");
        }

        /// <summary>One tick of the monitor timer, which polls the controller's state.</summary>
        public void Poll()
        {
            Click("tmrMonitor_Tick");
        }

        public void Dispose()
        {
            Form.Dispose();
            Dialogs.Dispose();
        }
    }
}
