/*
 * Checks the list of tests read from the tester's memory: what reading lists and shows, how shorts
 * are drawn, deleting some or all tests, writing the set back, and running with no tester. Each
 * test builds a Driver on a memory file of records from Driver.Record and clicks
 * ReadFromCableTester to load them. It then works through the list with Select and the delete and
 * write buttons. Results come from the form's fields and controls, and for drawing from a pixel
 * copied from the screen.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CableTester.Tests
{
    public class StoredTestsTests
    {
        static readonly byte[] Coax = Driver.Record("Coax", 0x01, 1000, 3, 0x04);
        /// <summary>
        /// Cable's length 505 shows as 50.5 on pair 1 and 50.8 on pair 4, and its fourth argument 1
        /// becomes ID_found.
        /// </summary>
        static readonly byte[] Cable = Driver.Record("Cable", 0x12, 505, 1, 0x01);
        static readonly byte[] Network = Driver.Record("Network", 0x03);

        [Fact]
        public void Read_lists_the_stored_tests_and_selecting_one_shows_its_record()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Cable, Network)))
            {
                driver.Click("ReadFromCableTester");
                Assert.Equal(new[] { "Coax", "Cable", "Network" }, driver.Listed());
                // After reading, the first record is shown: Data_modes is Coax's 0x01.
                Assert.Equal(0x01, driver.Get<ushort>("Data_modes"));

                driver.Select(1);
                Assert.Equal("Cable", driver.Get<Label>("TestName").Text);
                Assert.Equal(0x12, driver.Get<ushort>("Data_modes"));
                Assert.Equal(50.5, driver.Get<double>("pair1_length"));
                Assert.Equal(50.8, driver.Get<double>("pair4_length"));
                Assert.Equal(1, driver.Get<byte>("ID_found"));
                Assert.True(driver.Get<bool>("remote_found"));

                // With nothing selected the index arrives as 255, past the list: the shown test stays.
                driver.Get<ListBox>("FileSelectValue").ClearSelected();
                Assert.Equal("Cable", driver.Get<Label>("TestName").Text);
                Assert.Equal(0x12, driver.Get<ushort>("Data_modes"));
            }
        }

        [Fact]
        public void A_cable_with_three_shorted_pairs_shows_each_short_on_a_lane_of_its_own()
        {
            byte[] shorts = Driver.Record("Shorts", 0x12, 505, 1, 0x21);
            new byte[] { 2, 1, 0, 5, 4, 0, 8, 7, 0 }.CopyTo(shorts, 42);    // wires 1-2, 4-5 and 7-8 shorted
            using (Driver driver = new Driver(Driver.Memory_file(shorts)))
            {
                driver.Click("ReadFromCableTester");
                // The third short, 7-8, is drawn on the third lane: its dot on wire 7 is at 107, 94 of the screen.
                Point dot = driver.Get<GroupBox>("groupBox2").PointToScreen(new Point(107, 94));
                using (Bitmap pixel = new Bitmap(1, 1))
                {
                    Graphics.FromImage(pixel).CopyFromScreen(dot, Point.Empty, new Size(1, 1));
                    // Read from the display, the dot must be exactly Color.Red.
                    Assert.Equal(Color.Red.ToArgb(), pixel.GetPixel(0, 0).ToArgb());
                }
            }
        }

        [Fact]
        public void Delete_removes_exactly_the_selected_tests()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Cable, Network)))
            {
                driver.Click("ReadFromCableTester");
                driver.Select(0, 2);
                driver.Click("Delete_Test");
                // Deleting indices 0 and 2 together removes both, leaves only Cable and marks the
                // set changed.
                Assert.Equal(new[] { "Cable" }, driver.Listed());
                Assert.True(driver.Get<bool>("Changed"));
            }
        }

        [Fact]
        public void Delete_all_empties_the_list()
        {
            using (Driver driver = new Driver(Driver.Memory_file(Coax, Cable)))
            {
                driver.Click("ReadFromCableTester");
                driver.Click("Delete_All_Tests");
                Assert.Empty(driver.Listed());
                // With the list empty the form returns to the home screen, Data_modes 0.
                Assert.Equal(0, driver.Get<ushort>("Data_modes"));
            }
        }

        [Fact]
        public void Write_then_read_gives_back_the_same_set()
        {
            // The path is kept so the bytes written back can be compared with FileInputBuffer.
            string memory = Driver.Memory_file(Coax, Cable, Network);
            using (Driver driver = new Driver(memory))
            {
                driver.Click("ReadFromCableTester");
                driver.Select(1);
                driver.Click("Delete_Test");
                driver.Click("WriteToCableTester");
                // Writing puts FileInputBuffer, now without Cable, into the memory file byte for
                // byte.
                Assert.Equal(driver.Get<byte[]>("FileInputBuffer"), File.ReadAllBytes(memory));

                driver.Click("Delete_All_Tests");
                // Reading after Delete_All_Tests shows the list comes back from the written
                // memory.
                driver.Click("ReadFromCableTester");
                Assert.Equal(new[] { "Coax", "Network" }, driver.Listed());
            }
        }

        [Fact]
        public void Without_a_tester_read_and_write_show_the_message_and_change_nothing()
        {
            using (Driver driver = new Driver())
            {
                // ToArray takes a copy, so the last comparison is against the buffer as loaded and
                // not against the same array.
                byte[] loaded = driver.Get<byte[]>("FileInputBuffer").ToArray();
                driver.Click("ReadFromCableTester");
                driver.Click("WriteToCableTester");
                // Each of the two clicks shows its own message.
                Assert.Equal(2, driver.Messages.Count(m => m.StartsWith("No Cable Tester Hardware Detected")));
                Assert.Empty(driver.Listed());
                Assert.Equal(loaded, driver.Get<byte[]>("FileInputBuffer"));
                // The read button is enabled again after the failed attempt.
                Assert.True(driver.Get<Button>("ReadFromCableTester").Enabled);
            }
        }
    }
}
