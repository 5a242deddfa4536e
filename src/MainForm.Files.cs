using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyUSB;

namespace CableTester
{
    public partial class MainForm
    {
        UInt16[] File_Directory = new UInt16[MAX_FILES];    // the memory slot of each listed test

        /// <summary>
        /// Finds the tester in application mode; WriteToUSB then writes to it, and myDeviceDetected says whether it was found.
        /// </summary>
        private bool FindTheHid()
        {
            CableTesterHIDDevice = usbHIDDevices[0x27D6, CABLE_TESTER_PID] as CyHidDevice;
            myDeviceDetected = CableTesterHIDDevice != null;
            return myDeviceDetected;
        }

        /// <summary>
        /// Writes one 64-byte output report, the buffer's bytes first, to the tester found by FindTheHid.
        /// </summary>
        private void WriteToUSB(byte[] buffer)
        {
            CableTesterHIDDevice.Outputs.DataBuf[0] = CableTesterHIDDevice.Outputs.ID;
            Array.Clear(CableTesterHIDDevice.Outputs.DataBuf, 1, 64);
            Array.Copy(buffer, 0, CableTesterHIDDevice.Outputs.DataBuf, 1, buffer.Length);
            CableTesterHIDDevice.WriteOutput();
        }

        private void ReadFromCableTester_Click(object sender, EventArgs e)
        {
            disableButtons();

            if (FindTheHid())
            {
                WriteToUSB(new byte[] { READ_TESTS });

                byte[] tests = new byte[MAX_FILES * FILE_SIZE];
                for (int i = 0; i < tests.Length; i += 64)
                {
                    CableTesterHIDDevice.ReadInput();
                    Array.Copy(CableTesterHIDDevice.Inputs.DataBuf, 1, tests, i, 64);
                }
                Load_tests(tests);
            }
            else
                MessageBox.Show(No_Cable_Tester_Detected[Language]);

            enableButtons();
        }

        private void WriteToCableTester_Click(object sender, EventArgs e)
        {
            disableButtons();

            // All slots are sent, so a test deleted here is gone from the tester too.
            if (FindTheHid())
            {
                WriteToUSB(new byte[] { WRITE_TESTS });
                for (int i = 0; i < FileInputBuffer.Length; i += 64)
                    WriteToUSB(FileInputBuffer.Skip(i).Take(64).ToArray());
            }
            else
                MessageBox.Show(No_Cable_Tester_Detected[Language]);

            enableButtons();
        }

        /// <summary>
        /// Asks the tester for its hardware type; with no tester both types stay false.
        /// </summary>
        private void ReadTypeFromCableProwler()
        {
            hardware_type_C = false;
            hardware_type_E = false;
            if (FindTheHid())
            {
                WriteToUSB(new byte[] { READ_HARDWARE_TYPE });
                if (CableTesterHIDDevice.ReadInput())
                {
                    hardware_type_C = CableTesterHIDDevice.Inputs.DataBuf[1] == 'C';
                    hardware_type_E = CableTesterHIDDevice.Inputs.DataBuf[1] == 'E';
                }
            }
        }

        /// <summary>
        /// Takes a set of stored tests as the loaded one: lists it and shows the first test.
        /// </summary>
        private void Load_tests(byte[] tests)
        {
            FileInputBuffer = tests;
            Display_files();
            Data_modes = 0;
            TestName.Text = "";
            if (FileSelectValue.Items.Count != 0)
                FileSelectValue.SelectedIndex = 0;
            Refresh();
            Changed = false;
        }

        /// <summary>
        /// Lists the memory slots that hold a test, in slot order, in File_Directory and Number_of_files.
        /// </summary>
        private void Get_File_Directory()
        {
            Number_of_files = 0;
            for (UInt16 slot = 0; slot < MAX_FILES; slot++)
            {
                Ftemp_data = new file_type(FileInputBuffer, slot);
                if (Ftemp_data.Used)
                    File_Directory[Number_of_files++] = slot;
            }
        }

        private void Display_files()
        {
            Get_File_Directory();
            FileSelectValue.Items.Clear();
            for (int file = 0; file < Number_of_files; file++)
                FileSelectValue.Items.Add(new file_type(FileInputBuffer, File_Directory[file]).Name);
        }

        /// <summary>
        /// Takes the listed test number file into file_data and the fields the screens draw; a number past the list
        /// changes nothing.
        /// </summary>
        private void restore_file_data(byte file)
        {
            if (file >= Number_of_files)
                return;
            file_data = new file_type(FileInputBuffer, File_Directory[file]);
            TestName.Text = file_data.Name;
            Data_modes = file_data.Data_modes;
            pair1_length = file_data.pair1_length;
            pair2_length = file_data.pair2_length;
            pair3_length = file_data.pair3_length;
            pair4_length = file_data.pair4_length;
            ID_found = file_data.ID_found;
            remote_found = file_data.remote_found;
            crossover = file_data.crossover;
            coax_mode = file_data.coax_mode;
            Voice_mode = file_data.Voice_mode;
            vshort = file_data.vshort;
            Wshort = file_data.Wshort;
            Wire_Type = file_data.Wire_Type;
            Pair_order = file_data.Pair_order;
            meters = file_data.meters;
            x_val = file_data.x_val;
            Split_wire = file_data.Split_wire;
            pair_short = file_data.pair_short;
            FastLink_Register = file_data.FastLink_Register;
            Port_Status_capability = file_data.Port_Status_capability;
            Port_Status_link = file_data.Port_Status_link;
            Enet_volts_min = file_data.Enet_volts_min;
            Enet_volts_high = file_data.Enet_volts_high;
            Enet_volts_Amps = file_data.Enet_volts_Amps;
            PoE_mode = file_data.PoE_mode;
            PoE_Plus = file_data.PoE_Plus;
            RJ45_NVP = file_data.RJ45_NVP;
            Coax_NVP = file_data.Coax_NVP;
        }

        /// <summary>
        /// Erases the slot of the listed test number file, as Get_File_Directory last listed them.
        /// </summary>
        private void delete_file(byte file)
        {
            for (int i = 0; i < FILE_SIZE; i++)
                FileInputBuffer[File_Directory[file] * FILE_SIZE + i] = 0xFF;
            Changed = true;
        }

        private void delete_all_files()
        {
            FileInputBuffer = Enumerable.Repeat((byte)0xFF, MAX_FILES * FILE_SIZE).ToArray();
            Changed = true;
        }

        /// <summary>
        /// Positions for display_split_wires: each line runs from its slot in the top conductor row (Rposx) down to
        /// the number drawn for it at X, X+15, X+35, X+50, X+70, X+85, X+105 and X+120 (Bposx).
        /// </summary>
        private void Setup_split_wire_positions()
        {
            Rposx[0] = 0;
            Rposx[1] = 42;
            Rposx[2] = 57;
            Rposx[3] = 77;
            Rposx[4] = 92;
            Rposx[5] = 112;
            Rposx[6] = 127;
            Rposx[7] = 147;
            Rposx[8] = 162;
            Rposx[9] = 182;

            Bposx[0] = 0;
            Bposx[1] = 10;
            Bposx[2] = 25;
            Bposx[3] = 45;
            Bposx[4] = 60;
            Bposx[5] = 80;
            Bposx[6] = 95;
            Bposx[7] = 115;
            Bposx[8] = 130;
            Bposx[9] = 150;
        }

        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = Open_File[Language];
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Cable Tester tests|*.ctf";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                byte[] tests = new byte[MAX_FILES * FILE_SIZE];
                using (FileStream file = File.OpenRead(openFileDialog1.FileName))
                    file.Read(tests, 0, tests.Length);
                Load_tests(tests);
                FlashFileName.Text = Path.GetFileName(openFileDialog1.FileName);
            }
        }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Writes the loaded set to a disk file in the tester's own layout.
        /// </summary>
        private void SaveFile()
        {
            saveFileDialog1.Title = Save_File[Language];
            saveFileDialog1.Filter = "Cable Tester tests|*.ctf";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllBytes(saveFileDialog1.FileName, FileInputBuffer);
                Changed = false;
            }
        }

        /// <summary>
        /// Writes a CSV report of the selected tests: name, kind, PASS or FAIL, the lengths in the test's unit, the
        /// remote's ID, and for a network test its PoE volts.
        /// </summary>
        private void SaveCSV()
        {
            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Title = Create_CSV_Report[Language];
            FileDialog.Filter = "CSV|*.csv";
            FileDialog.FileName = "Test Results.csv";
            if (FileDialog.ShowDialog() == DialogResult.OK)
            {
                file_data_CSV = new FileStream(FileDialog.FileName, FileMode.Create);
                using (StreamWriter csv = new StreamWriter(file_data_CSV))
                {
                    csv.WriteLine("Test name,Kind,Result,Length 1,Length 2,Length 3,Length 4,Unit,Remote ID,PoE min V,PoE max V");
                    for (int index = 0; index < FileSelectValue.Items.Count; index++)
                    {
                        if (FileSelectValue.GetSelected(index))
                        {
                            restore_file_data((byte)index);
                            csv.WriteLine(CSV_line());
                        }
                    }
                }
                restore_file_data((byte)FileSelectValue.SelectedIndex);
            }
        }

        private string CSV_line()
        {
            string[] kinds = { "", "coax", Voice_mode ? "voice" : "cable", "network" };
            int mode = Data_modes & 7;
            int pairs = mode == 1 ? 1 : mode == 2 ? (Voice_mode ? 3 : 4) : 0;
            double[] lengths = { pair1_length, pair2_length, pair3_length, pair4_length };
            string[] fields = new string[11];
            fields[0] = "\"" + TestName.Text.Replace("\"", "\"\"") + "\"";
            fields[1] = mode < kinds.Length ? kinds[mode] : "";
            fields[2] = (Data_modes & 16) != 0 ? "FAIL" : "PASS";
            for (int pair = 0; pair < pairs; pair++)
                fields[3 + pair] = (meters ? lengths[pair] * 0.3048 : lengths[pair]).ToString("f1", CultureInfo.InvariantCulture);
            if (pairs != 0)
            {
                fields[7] = meters ? "m" : "ft";
                fields[8] = ID_found.ToString();
            }
            if (mode == 3 && PoE_mode != 2)
            {
                fields[9] = Enet_volts_min.ToString("f1", CultureInfo.InvariantCulture);
                fields[10] = Enet_volts_high.ToString("f1", CultureInfo.InvariantCulture);
            }
            return string.Join(",", fields);
        }
    }
}
