/*
 * Hands out the images the result screens draw through static read-only properties. Every property
 * calls Blank on each read, so nothing is cached or shared: reading the same property twice yields
 * two separate Bitmap objects, each holding its own GDI+ resource until it is disposed or
 * finalized.
 */
using System.Drawing;

namespace CableTester.Properties
{
    /// <summary>
    /// The images the result screens draw. The tester's artwork is not part of this source, so each one is a blank,
    /// transparent placeholder of icon size.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A Bitmap made from width and height alone uses the 32-bit ARGB pixel format with every
        /// pixel zero, which is what gives the transparent 16 by 16 square.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Because each getter builds a new Bitmap, code that assigns one to a control owns that
        /// object; reading the property again for a comparison or reuse gets a different instance,
        /// not the one already shown.
        /// </summary>
        internal static Bitmap AudioWave { get { return Blank(); } }
        internal static Bitmap BatteryLevel1 { get { return Blank(); } }
        internal static Bitmap BlueLeftRightArrows { get { return Blank(); } }
        internal static Bitmap BlueRightArrow { get { return Blank(); } }
        internal static Bitmap BlueUPdownArrows { get { return Blank(); } }
        internal static Bitmap CableTestPlainbackgroundantialising { get { return Blank(); } }
        internal static Bitmap CableTestWhite { get { return Blank(); } }
        internal static Bitmap carriagereturn { get { return Blank(); } }
        internal static Bitmap checkmark { get { return Blank(); } }
        internal static Bitmap checkmarkorange { get { return Blank(); } }
        internal static Bitmap Clock { get { return Blank(); } }
        internal static Bitmap CoaxBlack { get { return Blank(); } }
        internal static Bitmap CoaxBlackSmall { get { return Blank(); } }
        internal static Bitmap CoaxMedium { get { return Blank(); } }
        internal static Bitmap CoaxWhite { get { return Blank(); } }
        internal static Bitmap HomeBlack { get { return Blank(); } }
        internal static Bitmap LightBulb { get { return Blank(); } }
        internal static Bitmap LinkBlink { get { return Blank(); } }
        internal static Bitmap LinkBlinkWhite { get { return Blank(); } }
        internal static Bitmap LinkLED { get { return Blank(); } }
        internal static Bitmap Loopwhite { get { return Blank(); } }
        internal static Bitmap NetworkBlack { get { return Blank(); } }
        internal static Bitmap Networkplainbackground { get { return Blank(); } }
        internal static Bitmap NetworkWhite { get { return Blank(); } }
        internal static Bitmap PhoneBlack { get { return Blank(); } }
        internal static Bitmap PhoneWhite { get { return Blank(); } }
        internal static Bitmap Power { get { return Blank(); } }
        internal static Bitmap RJ45Black { get { return Blank(); } }
        internal static Bitmap RJ45white { get { return Blank(); } }
        internal static Bitmap Ruler { get { return Blank(); } }
        internal static Bitmap SaveYellow { get { return Blank(); } }
        internal static Bitmap SetupBlack { get { return Blank(); } }
        internal static Bitmap SetupWhite { get { return Blank(); } }
        internal static Bitmap ToneBlack { get { return Blank(); } }
        internal static Bitmap TonePlainBackground { get { return Blank(); } }
        internal static Bitmap ToneWhite { get { return Blank(); } }
        internal static Bitmap Warning { get { return Blank(); } }
        /// <summary>
        /// All 38 properties share the same body, so every image here is alike in size and content;
        /// only the name tells callers which screen element they are drawing.
        /// </summary>
        internal static Bitmap Xmark { get { return Blank(); } }
    }
}
