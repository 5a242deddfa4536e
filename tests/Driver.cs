using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CableTester;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CableTester.Tests
{
    /// <summary>
    /// Drives MainForm as a user does: starts it as Program does, clicks its controls, answers its dialogs, and reads
    /// its state. Builds the stand-in tester's memory from test records.
    /// </summary>
    public class Driver : IDisposable
    {
        public readonly MainForm Form;
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> File_names = new Queue<string>();
        readonly System.Windows.Forms.Timer dialog_timer = new System.Windows.Forms.Timer { Interval = 200 };

        /// <summary>Starts the window as Program does, with this language saved and the stand-in tester attached
        /// when a memory file is named, or in its bootloader.</summary>
        public Driver(string memory_file = null, byte language = 0, bool in_bootloader = false)
        {
            Environment.SetEnvironmentVariable("CABLE_TESTER_BOOTLOADER", in_bootloader ? "1" : null);
            Environment.SetEnvironmentVariable("CABLE_TESTER_HARDWARE", null);
            Environment.SetEnvironmentVariable("CABLE_TESTER_SILICON_ID", null);
            Settings()["Language"] = language;
            Settings().Save();
            Environment.SetEnvironmentVariable("CABLE_TESTER_MEMORY", memory_file);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new MainForm();
            Form.Show();
            dialog_timer.Tick += Answer_dialogs;
            dialog_timer.Start();
            Pump(500);
        }

        public static ApplicationSettingsBase Settings()
        {
            Type settings = Type.GetType("CableTester.Properties.Settings, CableTester");
            return (ApplicationSettingsBase)settings.GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        /// <summary>Closes a message box, keeping its text; answers a file dialog with the next of File_names.</summary>
        void Answer_dialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(dialog));
                    dialog.Controls.OfType<Button>().First().PerformClick();
                }
                else if (File_names.Count != 0)
                {
                    object file_dialog = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    Private<ComboBox>(file_dialog, "fileNameComboBox").Text = File_names.Dequeue();
                    Private<Button>(file_dialog, "openSaveButton").PerformClick();
                }
            }
        }

        static T Private<T>(object owner, string field)
        {
            return (T)typeof(FileDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Lets the window work until the condition holds, for at most ten seconds.</summary>
        public static void Pump_until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
                Pump(50);
        }

        public T Get<T>(string member)
        {
            return (T)typeof(MainForm).GetField(member, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string member, object value)
        {
            typeof(MainForm).GetField(member, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Form, value);
        }

        public object Call(string method, params object[] arguments)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, arguments);
        }

        /// <summary>Clicks a button or menu item of the window.</summary>
        public void Click(string control)
        {
            object item = Get<object>(control);
            if (item is ToolStripMenuItem)
                ((ToolStripMenuItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
            Pump();
        }

        /// <summary>Selects these items of the test list alone, as clicks on them do.</summary>
        public void Select(params int[] items)
        {
            ListBox list = Get<ListBox>("FileSelectValue");
            list.ClearSelected();
            foreach (int item in items)
                list.SetSelected(item, true);
            Pump();
        }

        public List<string> Listed()
        {
            return Get<ListBox>("FileSelectValue").Items.Cast<string>().ToList();
        }

        public void Dispose()
        {
            dialog_timer.Stop();
            Set("Changed", false);
            Form.Dispose();
        }

        public static string Temporary_file(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>One stored test in the tester's layout (file_type): name, Data_modes, pair lengths in tenths of
        /// a foot (length, length + 1 ...), ID and the flag byte at 31.</summary>
        public static byte[] Record(string name, ushort data_modes, ushort length = 0, byte id = 0, byte flags = 0)
        {
            byte[] record = new byte[96];
            Encoding.ASCII.GetBytes(name).CopyTo(record, 0);
            BitConverter.GetBytes(data_modes).CopyTo(record, 20);
            for (int pair = 0; pair < 4; pair++)
                BitConverter.GetBytes((ushort)(length + pair)).CopyTo(record, 22 + 2 * pair);
            record[30] = id;
            record[31] = flags;
            return record;
        }

        /// <summary>A tester memory holding these records in its first slots, the rest erased.</summary>
        public static byte[] Memory(params byte[][] records)
        {
            byte[] memory = Enumerable.Repeat((byte)0xFF, 256 * 96).ToArray();
            for (int slot = 0; slot < records.Length; slot++)
                records[slot].CopyTo(memory, slot * 96);
            return memory;
        }

        public static string Memory_file(params byte[][] records)
        {
            string file = Temporary_file(".mem");
            File.WriteAllBytes(file, Memory(records));
            return file;
        }
    }
}
