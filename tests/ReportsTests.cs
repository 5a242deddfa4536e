/*
 * Checks what the form saves and exports for tests read from the tester: the .ctf set file, the
 * CSV report, the PDF report and the JPEG screen image. Four records are built once with
 * Driver.Record and patched by the static constructor. Each test reads them from a memory file
 * with ReadFromCableTester, selects some, queues an output file name and clicks the menu item,
 * then reads the written file back. The Changed and Paint_enable flags show whether saving and
 * exporting leave the form ready for more work.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace CableTester.Tests
{
    public class ReportsTests
    {
        /// <summary>
        /// Record's second argument is the Data_modes value, shown as the CSV kind: 0x01 coax, 0x12
        /// voice, 0x03 and 0x13 network; the fourth becomes the Remote ID column, 3 here and 1 for
        /// Voice.
        /// </summary>
        static readonly byte[] Coax = Driver.Record("Coax", 0x01, 1000, 3, 0x04);
        /// <summary>
        /// The length 1000 shows as 100.0 ft for Coax; Voice, switched to meters at offset 32,
        /// shows 30.5 m on three pairs, which is 100 ft converted.
        /// </summary>
        static readonly byte[] Voice = Driver.Record("Voice", 0x12, 1000, 1, 0x09);
        static readonly byte[] Network = Driver.Record("Network", 0x03);
        static readonly byte[] No_PoE = Driver.Record("No PoE", 0x13);

        /// <summary>
        /// Patches the shared records once before any test; readonly fixes only the array
        /// references, so their bytes can still be set here.
        /// </summary>
        static ReportsTests()
        {
            Voice[32] = 0x01;                                       // lengths in meters
            // Voltages are stored in tenths of a volt, so 475 and 520 become the CSV's 47.5 and
            // 52.0.
            BitConverter.GetBytes((ushort)475).CopyTo(Network, 58); // 47.5 V at the minimum load
            BitConverter.GetBytes((ushort)520).CopyTo(Network, 60); // 52.0 V at the maximum load
            Network[64] = 1;                                        // PoE mode A
            // With no PoE found, the No PoE row reports FAIL and leaves both voltage columns
            // empty.
            No_PoE[64] = 2;                                         // no PoE found
        }

        [Fact]
        public void A_saved_set_opens_again_and_is_no_longer_changed()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Voice, Network)))
            {
                driver.Click("ReadFromCableTester");
                driver.Select(0);
                // Deleting Coax leaves Voice and Network and marks the set changed until the save
                // clears the flag.
                driver.Click("Delete_Test");
                string file = Driver.Temporary_file(".ctf");
                driver.File_names.Enqueue(file);
                driver.Click("saveFileToolStripMenuItem");
                Assert.False(driver.Get<bool>("Changed"));

                // Emptying the list first shows that the names listed after opening come from the
                // file.
                driver.Click("Delete_All_Tests");
                driver.File_names.Enqueue(file);
                driver.Click("openFileToolStripMenuItem");
                Assert.Equal(new[] { "Voice", "Network" }, driver.Listed());
                // FlashFileName shows only the file name, without its folder.
                Assert.Equal(Path.GetFileName(file), driver.Get<Label>("FlashFileName").Text);
                Assert.False(driver.Get<bool>("Changed"));
            }
        }

        [Fact]
        public void Closing_after_a_delete_offers_to_save_the_set()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Voice)))
            {
                driver.Click("ReadFromCableTester");
                driver.Click("Delete_All_Tests");
                string file = Driver.Temporary_file(".ctf");
                driver.File_names.Enqueue(file);
                // Closing with an unsaved deletion offers a save; the queued name is taken as the
                // file, which then holds the same bytes as FileInputBuffer.
                driver.Form.Close();
                Assert.Equal(driver.Get<byte[]>("FileInputBuffer"), File.ReadAllBytes(file));
            }
        }

        [Fact]
        public void The_CSV_report_has_a_line_for_each_selected_test()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Voice, Network, No_PoE)))
            {
                driver.Click("ReadFromCableTester");
                driver.Select(0, 1, 2, 3);
                string file = Driver.Temporary_file(".csv");
                driver.File_names.Enqueue(file);
                driver.Click("createCSVReportToolStripMenuItem");
                // One header line, then one line per selected test in list order: names are
                // quoted, lengths carry one decimal, and fields that do not apply to a kind stay
                // empty, such as the voltages for coax and voice or the lengths for network tests.
                Assert.Equal(new[] {
                    "Test name,Kind,Result,Length 1,Length 2,Length 3,Length 4,Unit,Remote ID,PoE min V,PoE max V",
                    "\"Coax\",coax,PASS,100.0,,,,ft,3,,",
                    "\"Voice\",voice,FAIL,30.5,30.5,30.5,,m,1,,",
                    "\"Network\",network,PASS,,,,,,,47.5,52.0",
                    "\"No PoE\",network,FAIL,,,,,,,," }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void The_PDF_report_holds_one_image_for_each_selected_test()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Voice, Network)))
            {
                driver.Click("ReadFromCableTester");
                driver.Select(0, 2);
                string file = Driver.Temporary_file(".pdf");
                driver.File_names.Enqueue(file);
                driver.Click("savePDFToolStripMenuItem");
                // ISO-8859-1 maps each byte to one character, so the binary PDF can be searched as
                // text; each selected test shows up as one /Subtype /Image object.
                string pdf = File.ReadAllText(file, Encoding.GetEncoding("ISO-8859-1"));
                Assert.Equal(2, Regex.Matches(pdf, @"/Subtype\s*/Image").Count);
                // Painting is enabled again once the export is done.
                Assert.True(driver.Get<bool>("Paint_enable"));

                // With no test selected there is nothing to report: no file is written.
                driver.Select();
                string none = Driver.Temporary_file(".pdf");
                driver.File_names.Enqueue(none);
                driver.Click("savePDFToolStripMenuItem");
                // Painting is enabled again even when nothing is written.
                Assert.False(File.Exists(none));
                Assert.True(driver.Get<bool>("Paint_enable"));
            }
        }

        [Fact]
        public void Save_image_writes_the_screen_as_a_3840_by_2880_JPEG()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax)))
            {
                driver.Click("ReadFromCableTester");
                string file = Driver.Temporary_file(".jpg");
                driver.File_names.Enqueue(file);
                driver.Click("saveImageToolStripMenuItem");
                using (Bitmap image = new Bitmap(file))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                    // 3840 by 2880 is the drawn screen scaled 12 times, which makes the screen 320
                    // by 240.
                    Assert.Equal(new Size(3840, 2880), image.Size);
                    // The key bar of the coax screen in its empty second key, 12 times its size on the screen.
                    Color key_bar = image.GetPixel(120 * 12, 228 * 12);
                    // Only strong blue with little red is required, since JPEG compression shifts
                    // exact colours; the colour found is the failure message.
                    Assert.True(key_bar.B > 80 && key_bar.R < 40, key_bar.ToString());
                }
            }
        }
    }
}
