/*
 * Checks the window as it first opens and when the language is changed: the home screen, its
 * captions in the saved language, and the saving of a new choice.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CableTester.Tests
{
    public class StartTests
    {
        [Fact]
        public void Window_opens_on_the_home_screen_in_the_saved_language()
        {
            using (Driver driver = new Driver(language: 2))
            {
                // Data_modes 0 is the home screen, the same value left after all tests are
                // deleted.
                Assert.Equal(0, driver.Get<ushort>("Data_modes"));
                Assert.True(driver.Get<bool>("Paint_enable"));
                Assert.Equal("Leggi Cable Tester", driver.Get<Button>("ReadFromCableTester").Text);
                // The home screen's key bar, along the bottom of the drawn screen, is on the window.
                Point key_bar = driver.Get<GroupBox>("groupBox2").PointToScreen(new Point(40, 228));
                using (Bitmap pixel = new Bitmap(1, 1))
                {
                    // CopyFromScreen reads what is on the display, so the window must be shown and
                    // uncovered for this pixel to match.
                    Graphics.FromImage(pixel).CopyFromScreen(key_bar, Point.Empty, new Size(1, 1));
                    Assert.Equal(Color.FromArgb(0, 35, 102).ToArgb(), pixel.GetPixel(0, 0).ToArgb());
                }
            }
        }

        [Fact]
        public void Choosing_chinese_changes_the_captions_and_saves_the_choice()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("chineseToolStripMenuItem");
                Assert.Equal("读取电缆测试仪", driver.Get<Button>("ReadFromCableTester").Text);
                // Reload makes the next read come from the saved settings, so the check shows the
                // choice was stored and not only held in memory.
                Driver.Settings().Reload();
                Assert.Equal((byte)1, Driver.Settings()["Language"]);
            }
        }
    }
}
