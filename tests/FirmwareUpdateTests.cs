/*
 * Drives the firmware update through the form and checks what StandInCableTester received. Cyacd
 * writes a .cyacd file, and Update queues its name, clicks Load_File and Begin_Download, and waits
 * for the download to end. Each test then checks the programmed rows, the product ID, the progress
 * bar, the status log and the messages shown. A Driver built on Driver.Memory_file() has a tester
 * present, and one built with in_bootloader: true starts it in its bootloader. Files carrying
 * 0x1E2D3C4B, the silicon ID the bootloader reports, are accepted, and a file carrying another ID
 * is refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CyUSB;
using Xunit;

namespace CableTester.Tests
{
    public class FirmwareUpdateTests
    {
        /// <summary>
        /// Number of rows in each generated file, and so the row keys a full update leaves in
        /// StandInCableTester.Rows.
        /// </summary>
        const int Rows = 4;

        /// <summary>A .cyacd file for this silicon ID: four rows of 128 bytes, row 1's checksum wrong if asked.</summary>
        static string Cyacd(uint silicon_id, bool bad_checksum = false)
        {
            // The header line is the silicon ID in eight upper-case hex digits followed by four
            // zeros; for 0x1E2D3C4B it reads 1E2D3C4B0000.
            StringBuilder text = new StringBuilder(silicon_id.ToString("X8") + "0000\n");
            for (int row = 0; row < Rows; row++)
            {
                // Each row is array 0, the row number in two bytes, the length 128 in two bytes,
                // then 128 data bytes counting up from the row number, so row 3 holds 3 to 130.
                byte[] line = new byte[] { 0, 0, (byte)row, 0, 128 }.Concat(Enumerable.Range(row, 128).Select(i => (byte)i)).ToArray();
                // The checksum is the low byte of the negated byte sum, so the whole line sums to
                // 0 mod 256: row 0 sums to 8256, giving 0xC0; row 1 sums to 8385, giving 0x3F,
                // which a bad file turns into 0x3E.
                byte checksum = (byte)(-line.Sum(b => b) ^ (bad_checksum && row == 1 ? 1 : 0));
                // BitConverter.ToString gives dash-separated upper-case hex; dropping the dashes
                // leaves the colon-led record line.
                text.Append(":" + BitConverter.ToString(line.Concat(new[] { checksum }).ToArray()).Replace("-", "") + "\n");
            }
            string file = Driver.Temporary_file(".cyacd");
            File.WriteAllText(file, text.ToString());
            return file;
        }

        static void Update(Driver driver, string cyacd)
        {
            // The name is queued before Load_File so that click has a file to take.
            driver.File_names.Enqueue(cyacd);
            driver.Click("Load_File");
            driver.Click("Begin_Download");
            // Waiting for Begin_Download to be enabled again lets the caller's assertions see the
            // finished download.
            Driver.Pump_until(() => driver.Get<Button>("Begin_Download").Enabled);
        }

        [Fact]
        public void An_update_programs_every_row_through_the_bootloader()
        {
            using (Driver driver = new Driver(Driver.Memory_file()))
            {
                Update(driver, Cyacd(0x1E2D3C4B));
                // A full update leaves exactly rows 0 to 3 written, in whatever order they
                // arrived.
                Assert.Equal(Enumerable.Range(0, Rows), StandInCableTester.Rows.Keys.OrderBy(row => row));
                Assert.Equal(Enumerable.Range(3, 128).Select(i => (byte)i), StandInCableTester.Rows[3]);
                Assert.Equal(100, driver.Get<ProgressBar>("progressBar1").Value);
                Assert.Contains("Cable Tester update finished successfully at", driver.Get<TextBox>("textBox_StatusLog").Text);
                // Ending on the application product ID shows the tester left its bootloader after
                // programming.
                Assert.Equal(StandInCableTester.ApplicationProductID, StandInCableTester.ProductID);
                Assert.True(driver.Get<Button>("Begin_Download").Enabled);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void A_file_for_another_silicon_ID_is_refused_as_a_mismatch()
        {
            using (Driver driver = new Driver(in_bootloader: true))
            {
                Update(driver, Cyacd(0x0BADF00D));
                Assert.Equal(new[] { "Firmware does not match the Cable Tester type\r\n" }, driver.Messages);
                Assert.Empty(StandInCableTester.Rows);
                // Started in its bootloader and refused the file, the tester stays there.
                Assert.Equal(StandInCableTester.BootloaderProductID, StandInCableTester.ProductID);
            }
        }

        [Fact]
        public void An_update_begun_again_after_a_mismatch_programs_the_tester_left_in_its_bootloader()
        {
            using (Driver driver = new Driver(Driver.Memory_file()))
            {
                Update(driver, Cyacd(0x0BADF00D));
                Assert.Equal(new[] { "Firmware does not match the Cable Tester type\r\n" }, driver.Messages);
                // The refused file leaves the tester in its bootloader, so this second update must
                // find and program it there.
                Update(driver, Cyacd(0x1E2D3C4B));
                Assert.Equal(Enumerable.Range(0, Rows), StandInCableTester.Rows.Keys.OrderBy(row => row));
                Assert.Contains("Cable Tester update finished successfully at", driver.Get<TextBox>("textBox_StatusLog").Text);
                Assert.Equal(StandInCableTester.ApplicationProductID, StandInCableTester.ProductID);
            }
        }

        [Fact]
        public void Reading_the_whole_input_report_gives_the_bootloaders_answer()
        {
            using (Driver driver = new Driver(in_bootloader: true))
            {
                // 65 bytes are allocated because ReadData is asked for the whole 65-byte report;
                // WriteData sends only the first two.
                IntPtr buffer = Marshal.AllocHGlobal(65);
                Marshal.Copy(new byte[] { 0x38, 0 }, 0, buffer, 2);             // enter the bootloader
                Assert.Equal(0, driver.Form.WriteData(buffer, 2));
                Assert.Equal(0, driver.Form.ReadData(buffer, 65));
                byte[] answer = new byte[65];
                Marshal.Copy(buffer, answer, 0, 65);
                Marshal.FreeHGlobal(buffer);
                // The silicon ID is read from offsets 1 to 4 in BitConverter's byte order.
                Assert.Equal(0x1E2D3C4Bu, BitConverter.ToUInt32(answer, 1));
            }
        }

        [Fact]
        public void A_row_with_a_bad_checksum_fails_the_update()
        {
            using (Driver driver = new Driver(Driver.Memory_file()))
            {
                Update(driver, Cyacd(0x1E2D3C4B, bad_checksum: true));
                Assert.Equal(new[] { "Programming failed: CYRET_ERR_CHECKSUM" }, driver.Messages);
                // Only row 0 is written: the update stops at row 1's checksum error, so rows 2 and
                // 3 are never sent.
                Assert.Equal(new[] { 0 }, StandInCableTester.Rows.Keys);
                Assert.False(driver.Get<ProgressBar>("progressBar1").Visible);
            }
        }

        [Fact]
        public void Loading_a_file_warns_when_it_is_not_for_the_testers_hardware_version()
        {
            using (Driver driver = new Driver(Driver.Memory_file()))
            {
                // The warning comes from Load_File alone, before any download is begun.
                Environment.SetEnvironmentVariable("CABLE_TESTER_HARDWARE", "C");
                driver.File_names.Enqueue(Cyacd(0x1E2D3C4B));
                driver.Click("Load_File");
                Assert.Equal(new[] { "Warning! Wrong version for Version C hardware" }, driver.Messages);
            }
        }
    }
}
