/*
 * Draws the tester's 320×240 result screen from fields that hold the last test, saves or prints a
 * captured copy of it, manages the list of saved tests, and starts a firmware update over USB HID.
 * MainForm_Paint and Paint_image clear the screen and choose coax, cable or network drawing from
 * the low three bits of Data_modes. The helpers they call read the shared length, wire and port
 * fields and draw through graphicsObj. Saving and printing first copy the on-screen group box into
 * memoryImage, which the print-page handler then scales. An update needs Load_File_Click_1 to
 * choose a .cyacd file and wire comm_data before Begin_Download_Click; when the bootloader
 * appears, usbHIDDevices_DeviceAttached calls Do_Update if Waiting_for_bootloader is set.
 */
using CyUSB;

using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using CableTester.Properties;

namespace CableTester
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by GetHidDevice and usbHIDDevices_DeviceAttached from a vendor/product lookup in
        /// usbHIDDevices. It is null when no matching device is listed or when the listed device is
        /// not a CyHidDevice.
        /// </summary>
        public CyUSB.CyHidDevice BootloaderHIDDevice;       // bootloader hid device

        bool Cyacd_found = false;			// set when a cyacd file has been found
        /// <summary>
        /// Load_File_Click_1 sets this to the file's line count minus one, and progressBarStepSize
        /// is derived from it.
        /// </summary>
        int lines = 0;						// number of lines in the file
        /// <summary>
        /// Percent per line, 100 / lines; for example, a 201-line file gives lines = 200 and a step
        /// of 0.5.
        /// </summary>
        double progressBarStepSize = 0;     // amount to increment the progress bar
        bool hardware_type_C = false;		// set for version C hardware
        bool hardware_type_E = false;		// set for version E hardware
        String DisplayString1;              // variable to build string to show results
        /// <summary>
        /// Bit field read by the paint code. The low three bits pick the screen (0 home, 1 coax, 2
        /// cable, 3 network), bit 16 marks a failed result and bit 256 marks a split. Setting the
        /// whole value to 0 returns to the home screen.
        /// </summary>
        ushort Data_modes = 0;              // value from cable tester used to display results
        /// <summary>
        /// Display_Poe draws "A" for 1 and "B" for 0, and draws nothing at all for 2.
        /// </summary>
        byte PoE_mode;				        // A or B
        bool PoE_Plus = false;				// set if PoE+ has been detected
        bool remote_found = false;			// set if remote detected
        ushort FastLink_Register;			// value from 'fast link' register
        ushort Port_Status_capability;		// current capabilities of cable tester
        ushort Port_Status_link;			// current link status from cable tester
        double Enet_volts_min = 0;			// minimum Enet_volts
        double Enet_volts_high = 0;			// maximum Enet_volts
        double Enet_volts_Amps = 0;
        short X = 0;						// offset to display text in X direction
        short Y = 0;						// offset to display text in Y direction
        /// <summary>
        /// Clear_Screen whitens this whole area. It is also the 320×240 region cut from the
        /// captured image for saving and printing.
        /// </summary>
        Rectangle myRectangle = new Rectangle(0, 0, 320, 240);    // display rectangle
        /// <summary>
        /// Covers x 4–316 and y 46–172, so clear_middle_screen can leave the top bar and the bottom
        /// area as they are.
        /// </summary>
        Rectangle MidRectangle = new Rectangle(4, 46, 312, 126);   // smaller rect for less erase
        Rectangle BatteryLevel1Rectangle = new Rectangle(253, 1, 15, 7);  // for battery image

        Font myFont = new System.Drawing.Font("Times New Roman", 10);   // set the text font and size
        /// <summary>
        /// Every drawing call in this file goes through this object rather than
        /// PaintEventArgs.Graphics, so it must already point at a drawing surface before
        /// MainForm_Paint or Paint_image runs.
        /// </summary>
        Graphics graphicsObj;                                           // for redrawing in paint
        /// <summary>
        /// Replaced, with the old copy disposed, by each save or print capture.
        /// printDocument1_PrintPage_1 reads it, so a capture must come before printing.
        /// </summary>
        Bitmap memoryImage;                                             // for printing
        /// <summary>
        /// Only Begin_Download_Click sets this, from FindTheHid. Once true it stays true, so
        /// FindTheHid is not asked again.
        /// </summary>
        bool myDeviceDetected = false;			// set when correct hid bootloader is detected
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        ToolStripStatusLabel toolStripStatusLabel1; // status bar in the form
        Label TestName;						// file name for the test
        PrintDocument printDocument1 = new PrintDocument();
        GroupBox groupBox2;                 // for getting the image for printing
        TextBox textBox_StatusLog;          // status log
        TextBox textBox1;                   // update file selected
        ListBox FileSelectValue;			// file list of saved tests
        public USBDeviceList usbHIDDevices;   // usb handler

        string Chosen_File_Cyacd;					// the file path and name
        /// <summary>
        /// Its connection and data delegates and its 64-byte transfer size are filled in by
        /// Load_File_Click_1.
        /// </summary>
        Bootloader_Utils.CyBtldr_CommunicationsData comm_data;  // bootloader communication data

        /// <summary>
        /// Index into each four-entry message array below: 0 English, 1 Chinese, 2 Italian, 3
        /// English again. Any value above 3 would make those lookups throw
        /// IndexOutOfRangeException.
        /// </summary>
        byte Language;

        /// <summary>
        /// Each message is an array indexed by Language. The "\r" characters split the text into
        /// lines where it is shown.
        /// </summary>
        string[] No_Cable_Tester_Detected = { "No Cable Tester Hardware Detected\rPlease Connect Cable Tester and start again",
                        "未检测到电缆测试硬件\r请连接电缆测试仪重试",
                        "Nessun hardware Cable Tester rilevato\rCollegare il dispositivo Cable Tester e riprovare",
                         "No Cable Tester Hardware Detected\rPlease Connect Cable Tester and start again"};
        string[] Cable_Tester_Bootloader_Attached = { "Cable Tester Bootloader Attached", "检测到电缆测试器引导程序", "Bootloader dispositivo Cable Tester rilevato", "Cable Tester Bootloader Attached" };
        string[] Cable_Tester_not_connected_or_not_in_update_mode = { "Cable Tester not connected or not in update mode\rPlease put Cable Tester in update mode: turn dial to Update position and connect to USB port\rClick Update when Cable Tester recognized on computer",
                    "未连接电缆分线器或未处于更新模式\r请将电缆分线器置于更新模式：转动刻度盘到更新位置并连接到USB端口\r计算机识别到电缆分线器时单击更新",
                    "Cable Tester non collegato o non in modalità aggiornamento\rPer favore mettere il dispositivo Cable Tester in modalità Aggiornamento: ruotare il selettore in posizione Upgrade e collegare la porta USB al dispositivo",
                    "Cable Tester not connected or not in update mode\rPlease Put Cable Tester in update mode: turn dial to Upgrade position and connect to USB port"};
        string[] Cable_Tester_Bootloader_removed = { "Cable Tester Bootloader Removed", "电缆测试器引导程序已删除", "Bootloader del Cable Tester rimosso", "Cable Tester Bootloader Removed" };
        string[] Please_wait = { "Please wait until update mode is established\r", "请稍候，直到更新模式建立完毕\r", "Attendere fino a quando la modalità di aggiornamento viene stabilita\r", "Please wait until update mode is established\r" };
        string[] ID_No_Remote = { "ID =  No Remote Detected", "ID =  未检测到远程", "ID =  Nessun Remote Rilevato", "ID =  No Remote Detected" };
        string[] Length = { "Length", "长度", "Lunghezza", "Length" };
        string[] ft = { "ft", "英尺", "i piedi", "ft" };
        string[] Link_Flow_Control = { "Link Flow Control", "链路流控制", "Link Controllo Flusso", "Link Flow Control" };
        string[] load = { "Load", "负载", "Carico", "Load" };

        /// <summary>
        /// Set while the form waits for the tester to re-enumerate as the bootloader.
        /// usbHIDDevices_DeviceAttached starts Do_Update only while this is true.
        /// </summary>
        private bool Waiting_for_bootloader = false;			// transitioning to bootloader mode
        /// <summary>
        /// MainForm_Paint draws nothing until this is set; Paint_image does not check it.
        /// </summary>
        private bool Paint_enable = false;
        /// <summary>
        /// Pair lengths in feet. The paint code multiplies them by 0.3048 when meters is set, so
        /// 100 ft appears as "30.5 m".
        /// </summary>
        double pair1_length = 0;
        double pair2_length = 0;
        double pair3_length = 0;
        double pair4_length = 0;
        /// <summary>
        /// The paint code treats 0 as "draw the wires without a remote". A nonzero value with no
        /// remote shows ID_No_Remote instead, and 1 also replaces the pair 2 length with dashes.
        /// </summary>
        byte ID_found = 0;
        /// <summary>
        /// Picks the six-wire screen: three pair lengths, the six-wire label order and the shifted
        /// colour table in Select_color.
        /// </summary>
        bool Voice_mode = false;
        /// <summary>
        /// When set on the cable screen, only the warning is drawn: no lengths, wires or verdict.
        /// </summary>
        bool vshort = false;
        /// <summary>
        /// In Select_color this swaps orange and dark green on wires 1, 2, 3 and 6; the blue and
        /// brown wires stay the same.
        /// </summary>
        bool Wire_Type = false;
        /// <summary>
        /// Makes Display_top_conductors list the labels grouped by pair (1 2 3 6 4 5 7 8 S) instead
        /// of in number order.
        /// </summary>
        bool Pair_order = false;
        /// <summary>
        /// Lengths are converted to meters and shown with "m"; otherwise they are shown in feet
        /// with the localized unit.
        /// </summary>
        bool meters = false;

        /// <summary>
        /// Replaced on every matching Select_color call, which gives it round caps and disposes the
        /// previous pen.
        /// </summary>
        Pen myPenMulti;
        /// <summary>
        /// One-pixel black pen for the border drawn onto screen captures before they are saved or
        /// printed.
        /// </summary>
        Pen myPen5 = new Pen(Brushes.Black, 1);
        Brush myBrushWhite = new SolidBrush(Color.White);
        Brush myBrushBlack = new SolidBrush(Color.Black);
        Brush myBrushDarkGreen = new SolidBrush(Color.DarkGreen);
        Brush myBrushRed = new SolidBrush(Color.Red);

        /// <summary>
        /// Each image is loaded from the resources once, when the form is constructed, and then
        /// reused by the drawing helpers.
        /// </summary>
        Image BatteryLevel1 = Resources.BatteryLevel1;
        Image Warning = Resources.Warning;
        Image AudioWave = Resources.AudioWave;
        Image BlueLeftRightArrows = Resources.BlueLeftRightArrows;
        Image BlueRightArrow = Resources.BlueRightArrow;
        Image BlueUPdownArrows = Resources.BlueUPdownArrows;
        Image CableTestPlainbackgroundantialising = Resources.CableTestPlainbackgroundantialising;
        Image CableTestWhite = Resources.CableTestWhite;
        Image carriagereturn = Resources.carriagereturn;
        Image checkmark = Resources.checkmark;
        Image checkmarkorange = Resources.checkmarkorange;
        Image Clock = Resources.Clock;
        Image CoaxBlack = Resources.CoaxBlack;
        Image CoaxBlackSmall = Resources.CoaxBlackSmall;
        Image CoaxMedium = Resources.CoaxMedium;
        Image CoaxWhite = Resources.CoaxWhite;
        Image HomeBlack = Resources.HomeBlack;
        Image LightBulb = Resources.LightBulb;
        Image LinkBlink = Resources.LinkBlink;
        Image LinkBlinkWhite = Resources.LinkBlinkWhite;
        Image LinkLED = Resources.LinkLED;
        Image Loopwhite = Resources.Loopwhite;
        Image NetworkBlack = Resources.NetworkBlack;
        Image Networkplainbackground = Resources.Networkplainbackground;
        Image NetworkWhite = Resources.NetworkWhite;
        Image PhoneBlack = Resources.PhoneBlack;
        Image PhoneWhite = Resources.PhoneWhite;
        Image Power = Resources.Power;
        Image RJ45Black = Resources.RJ45Black;
        Image RJ45white = Resources.RJ45white;
        Image Ruler = Resources.Ruler;
        Image SaveYellow = Resources.SaveYellow;
        Image SetupBlack = Resources.SetupBlack;
        Image SetupWhite = Resources.SetupWhite;
        Image ToneBlack = Resources.ToneBlack;
        Image TonePlainBackground = Resources.TonePlainBackground;
        Image ToneWhite = Resources.ToneWhite;
        Image Xmark = Resources.Xmark;

        // The wire pens are 4 wide like myPenMulti; the white stripe drawn over a wire is narrower, so the wire's
        // colour shows on both sides of it.
        Pen myPen1 = new Pen(Color.DarkBlue, 2);                // screen dividers
        Pen myPen2 = new Pen(Color.White, 1);                   // key bar dividers
        Pen myPen3 = new Pen(Color.Orange, 3);                  // selected home screen button
        Pen myPen4 = new Pen(Color.White, 2);                   // key bar symbol
        Pen myPenBlack = new Pen(Color.Black, 4);
        Pen myPenBrown = new Pen(Color.Brown, 4);
        Pen myPenDarkBlue = new Pen(Color.Blue, 4);
        Pen myPenDarkGreen = new Pen(Color.DarkGreen, 4);
        Pen myPenOrange = new Pen(Color.Orange, 4);
        Pen myPenWhite = new Pen(Color.White, 2);
        Pen myPenRed = new Pen(Color.Red, 2);
        Pen myPenthinRed = new Pen(Color.Red, 1);
        Brush myBrushBrown = new SolidBrush(Color.Brown);
        Brush myBrushDarkBlue = new SolidBrush(Color.Blue);
        Brush myBrushDarkRoyalBlue = new SolidBrush(Color.FromArgb(0, 35, 102));
        Brush myBrushOrange = new SolidBrush(Color.Orange);

        // Wire positions on the result screens, by wire number; Setup_wire_positions and
        // Setup_split_wire_positions fill them.
        int[] posx = new int[10];
        int[] Rposx = new int[10];
        int[] Bposx = new int[10];
        int[] Sposx = new int[10];
        int[] Mposx = new int[10];
        int[] Tposx = new int[9];
        int[] Twposx = new int[9];

        // The stored test's own values: see file_type.
        byte[] x_val = new byte[9];
        byte[] Split_wire = new byte[9];
        bool Wshort = false;
        double RJ45_NVP = 0;
        double Coax_NVP = 0;
        bool Changed = false;               // set when the loaded set differs from where it came from

        /// <summary>
        /// Draws the link partner's advertised speeds and duplex as text lines at y 70 (10Base-T),
        /// 90 (100Base-TX) and 110 (1000Base-T). For each speed, having both the full-duplex and
        /// the plain bit set gives "Full / Half Duplex", only the plain bit gives "Half Duplex",
        /// and only the FD bit gives "Full Duplex". With neither bit set, that line is not drawn.
        /// </summary>
        private void Display_capability(ushort Port_Status_capability)
        {
            //Port capability display                
            if ((Port_Status_capability & PORT_AUTO_NEG_COMPLETE) != 0)
            {
                // Both 10/100 rows are drawn only once auto-negotiation is reported complete;
                // until then only the gigabit and flow-control checks below can draw anything.
                if (((Port_Status_capability & PORT_REMOTE_10BT_FD) != 0) && ((Port_Status_capability & PORT_REMOTE_10BT) != 0))
                    graphicsObj.DrawString("  10Base-T     Full / Half Duplex", myFont, myBrushBlack, X + 15, Y + 70);
                else if (((Port_Status_capability & PORT_REMOTE_10BT_FD) == 0) && ((Port_Status_capability & PORT_REMOTE_10BT) != 0))
                    graphicsObj.DrawString("  10Base-T     Half Duplex", myFont, myBrushBlack, X + 15, Y + 70);
                else if (((Port_Status_capability & PORT_REMOTE_10BT_FD) != 0) && ((Port_Status_capability & PORT_REMOTE_10BT) == 0))
                    graphicsObj.DrawString("  10Base-T     Full Duplex", myFont, myBrushBlack, X + 15, Y + 70);

                if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) != 0) && ((Port_Status_capability & PORT_REMOTE_100BTX) != 0))
                    graphicsObj.DrawString("100Base-TX   Full / Half Duplex", myFont, myBrushBlack, X + 15, Y + 90);
                else if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) == 0) && ((Port_Status_capability & PORT_REMOTE_100BTX) != 0))
                    graphicsObj.DrawString("100Base-TX   Half Duplex", myFont, myBrushBlack, X + 15, Y + 90);
                else if (((Port_Status_capability & PORT_REMOTE_100BTX_FD) != 0) && ((Port_Status_capability & PORT_REMOTE_100BTX) == 0))
                    graphicsObj.DrawString("100Base-TX   Full Duplex", myFont, myBrushBlack, X + 15, Y + 90);
            }

            // Gigabit comes from bit 15 of the fast link register, not the capability word, so it
            // is shown even when PORT_AUTO_NEG_COMPLETE is clear.
            if ((FastLink_Register & (1 << 15)) != 0)
                graphicsObj.DrawString("1000Base-T     Full / Half Duplex", myFont, myBrushBlack, X + 5, Y + 110);

            // PORT_REMOTE_SYM_PAUSE in the capability word shows the flow control label.
            if ((Port_Status_capability & PORT_REMOTE_SYM_PAUSE) != 0)
                graphicsObj.DrawString(Link_Flow_Control[Language], myFont, myBrushBlack, X + 160, Y + 40);
        }

        /// <summary>
        /// Draws the PoE readings on the network screen. PoE_mode 2 skips the whole block, so
        /// nothing about power is drawn in that case. Enet_volts_Amps is passed in but not read
        /// here.
        /// </summary>
        private void Display_Poe(double Enet_volts_min, double Enet_volts_high, double Enet_volts_Amps, byte PoE_mode, bool PoE_Plus)
        {
            //Display Power over Ethernet information
            if (PoE_mode != 2)
            {
                // "f1" keeps one decimal place, so 47.96 is shown as "48.0 V". The colour test
                // below, however, compares the unrounded value, so that reading is still drawn in
                // red.
                DisplayString1 = string.Format("{0:f1} V    ", Enet_volts_min);

                // 48.0 V or more is drawn dark green, and anything lower is red; for example, 47.9
                // is red and 48.0 is green. The same rule is applied to the high reading below.
                if (Enet_volts_min >= 48.0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushDarkGreen, X + 150, Y + 170);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 150, Y + 170);

                if (PoE_mode == 1)
                    graphicsObj.DrawString("A", myFont, myBrushBlack, X + 195, Y + 140);
                else if (PoE_mode == 0)
                    graphicsObj.DrawString("B", myFont, myBrushBlack, X + 195, Y + 140);

                // The power limit text follows PoE_Plus: 25.5 W with a "+" beside the mode letter,
                // or 12.95 W.
                if (PoE_Plus)
                {
                    graphicsObj.DrawString("25.5W Max ", myFont, myBrushBlack, X + 215, Y + 140);
                    graphicsObj.DrawString("+", myFont, myBrushBlack, X + 180, Y + 140);
                }
                else
                {
                    graphicsObj.DrawString("12.95W Max ", myFont, myBrushBlack, X + 215, Y + 140);
                    graphicsObj.DrawString(" ", myFont, myBrushBlack, X + 180, Y + 140);
                }

                DisplayString1 = string.Format("{0:f1} V    ", Enet_volts_high);
                if (Enet_volts_high >= 48.0)
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushDarkGreen, X + 150, Y + 190);
                else
                    graphicsObj.DrawString(DisplayString1, myFont, myBrushRed, X + 150, Y + 190);

                // The load labels come after the two voltage readings and sit on the same rows (y
                // 170 and 190), to their right.
                DisplayString1 = string.Format("Min {0}", load[Language]);
                graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 215, Y + 170);
                DisplayString1 = string.Format("Max {0}", load[Language]);
                graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 215, Y + 190);
            }
        }

        /// <summary>
        /// Writes the conductor labels along y 40 above the wires. The pair-order layouts leave
        /// wider gaps between pairs, such as 55→75 and 89→108, so that pairs appear grouped. The
        /// voice layouts stop at six labels and have no shield label "S".
        /// </summary>
        private void Display_top_conductors()
        {
            if (Voice_mode)
            {
                // Voice pair order lists 1 6, 2 5, 3 4, which pairs the outer wires toward the
                // inner ones.
                if (Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 55, Y + 40);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 75, Y + 40);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 89, Y + 40);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 108, Y + 40);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 125, Y + 40);
                }
                else
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 70, Y + 40);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 85, Y + 40);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 100, Y + 40);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 115, Y + 40);
                }
            }
            else
            {
                if (Pair_order)
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 75, Y + 40);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 89, Y + 40);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 108, Y + 40);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 125, Y + 40);
                    graphicsObj.DrawString("7", myFont, myBrushBlack, X + 145, Y + 40);
                    graphicsObj.DrawString("8", myFont, myBrushBlack, X + 160, Y + 40);
                    graphicsObj.DrawString("S", myFont, myBrushBlack, X + 180, Y + 40);
                }
                else
                {
                    graphicsObj.DrawString("1", myFont, myBrushBlack, X + 40, Y + 40);
                    graphicsObj.DrawString("2", myFont, myBrushBlack, X + 55, Y + 40);
                    graphicsObj.DrawString("3", myFont, myBrushBlack, X + 70, Y + 40);
                    graphicsObj.DrawString("4", myFont, myBrushBlack, X + 85, Y + 40);
                    graphicsObj.DrawString("5", myFont, myBrushBlack, X + 100, Y + 40);
                    graphicsObj.DrawString("6", myFont, myBrushBlack, X + 115, Y + 40);
                    graphicsObj.DrawString("7", myFont, myBrushBlack, X + 130, Y + 40);
                    graphicsObj.DrawString("8", myFont, myBrushBlack, X + 145, Y + 40);
                    graphicsObj.DrawString("S", myFont, myBrushBlack, X + 160, Y + 40);
                }
            }
        }

        /// <summary>
        /// Sets myPenMulti to the colour of the given wire and returns a phase of 1 or 0 taken from
        /// the same table; in each colour pair, one wire gets 1 and the other gets 0. Wires that
        /// match no case leave the pen unchanged and return 0.
        /// </summary>
        private byte Select_color(byte wire)
        {
            byte phase = 0;
            Pen old_pen = myPenMulti;
            if (Voice_mode)
            {
                // The voice table is shifted down by one: wires 2–7 hit cases 1–6, so wires 1 and
                // 8 fall through. For example, wire 4 becomes case 3, which is blue with phase 0.
                switch (wire - 1)
                {
                    case 1:
                        myPenMulti = new Pen(Color.DarkGreen, 4);
                        phase = 1;
                        break;
                    case 2:
                        myPenMulti = new Pen(Color.Orange, 4);
                        phase = 1;
                        break;
                    case 3:
                        myPenMulti = new Pen(Color.Blue, 4);
                        phase = 0;
                        break;
                    case 4:
                        myPenMulti = new Pen(Color.Blue, 4);
                        phase = 1;
                        break;
                    case 5:
                        myPenMulti = new Pen(Color.Orange, 4);
                        phase = 0;
                        break;
                    case 6:
                        myPenMulti = new Pen(Color.DarkGreen, 4);
                        phase = 0;
                        break;
                }
            }
            else
            {
                // The eight-wire table is keyed by the wire number itself. Wires 4/5 are blue and
                // 7/8 are brown whatever Wire_Type is; only the orange and green pairs follow
                // Wire_Type.
                switch (wire)
                {
                    case 1:
                        if (Wire_Type)
                            myPenMulti = new Pen(Color.Orange, 4);
                        else
                            myPenMulti = new Pen(Color.DarkGreen, 4);
                        phase = 1;
                        break;
                    case 2:
                        if (Wire_Type)
                            myPenMulti = new Pen(Color.Orange, 4);
                        else
                            myPenMulti = new Pen(Color.DarkGreen, 4);
                        phase = 0;
                        break;
                    case 3:
                        if (Wire_Type)
                            myPenMulti = new Pen(Color.DarkGreen, 4);
                        else
                            myPenMulti = new Pen(Color.Orange, 4);
                        phase = 1;
                        break;
                    case 4:
                        myPenMulti = new Pen(Color.Blue, 4);
                        phase = 0;
                        break;
                    case 5:
                        myPenMulti = new Pen(Color.Blue, 4);
                        phase = 1;
                        break;
                    case 6:
                        if (Wire_Type)
                            myPenMulti = new Pen(Color.DarkGreen, 4);
                        else
                            myPenMulti = new Pen(Color.Orange, 4);
                        phase = 0;
                        break;
                    case 7:
                        myPenMulti = new Pen(Color.Brown, 4);
                        phase = 1;
                        break;
                    case 8:
                        myPenMulti = new Pen(Color.Brown, 4);
                        phase = 0;
                        break;
                }
            }
            // Round caps are set on every call, because each case builds a new Pen that starts
            // with the default flat caps.
            myPenMulti.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            myPenMulti.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            // The previous pen is disposed only when a new one has replaced it. If no case
            // matched, old_pen is still the current pen and must stay alive.
            if (old_pen != null && old_pen != myPenMulti)
                old_pen.Dispose();
            return phase;
        }

        /// <summary>
        /// Whitens the whole 320×240 screen and then redraws the battery icon at its fixed spot in
        /// the top bar, so the icon survives every full clear.
        /// </summary>
        private void Clear_Screen()
        {
            graphicsObj.FillRectangle(myBrushWhite, myRectangle);
            graphicsObj.DrawImageUnscaledAndClipped(BatteryLevel1, BatteryLevel1Rectangle);
        }

        /// <summary>
        /// Clears only MidRectangle, leaving the top bar and the area below y 172 as they are.
        /// </summary>
        private void clear_middle_screen()
        {
            graphicsObj.FillRectangle(myBrushWhite, MidRectangle);
        }

        /// <summary>
        /// Redraws the whole screen from the current state fields, but only once Paint_enable is
        /// set. As an example, Data_modes = 274 (256 + 16 + 2) gives the cable screen, marks the
        /// result bad and takes the split branch. Setup_wire_positions runs before any result
        /// screen, so the position arrays are filled before the wire helpers use them.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            if (Paint_enable)
            {
                Clear_Screen();
                if (Data_modes == 0)
                    Init_home_screen();
                else
                {
                    Setup_wire_positions();

                    // Coax screen: one length line at y 136, the ID and the coax short indicator.
                    // The good/bad verdict appears only once a length is nonzero, so a zero length
                    // shows no verdict.
                    if ((Data_modes & 7) == 1)
                    {
                        Init_coax_screen();

                        if (meters)
                        {
                            // 0.3048 is feet to meters, so a pair1_length of 100 formats as
                            // "Length = 30.5 m" in English.
                            DisplayString1 = string.Format("{1} = {0:f1} m", (pair1_length * 0.3048), Length[Language]);
                        }
                        else
                            DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);

                        graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);
                        if (pair1_length != 0)
                        {
                            if ((Data_modes & 16) != 0)
                            {
                                Display_Bad();
                            }
                            else
                            {
                                Display_Good();
                            }
                        }

                        Display_id(ID_found);

                        display_coax_short();
                    }
                    else if ((Data_modes & 7) == 2)
                    {
                        // On the cable screen, a set vshort replaces all the length, wire and
                        // verdict output with the warning alone.
                        if (Voice_mode)
                            Init_Voice_screen();
                        else
                            Init_cable_screen();
                        if (vshort)
                        {
                            Display_Warning();
                        }
                        else
                        {
                            Display_id(ID_found);

                            if (meters)
                            {
                                DisplayString1 = string.Format("{1} = {0:f1} m", (pair1_length * 0.3048), Length[Language]);
                            }
                            else
                                DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);

                            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);
                            // Without a remote and with ID_found 1, the pair 2 line shows dashes
                            // instead of a length.
                            if ((!remote_found) && (ID_found == 1))
                                DisplayString1 = string.Format("{0} = -------", Length[Language]);
                            else
                            {
                                if (meters)
                                {
                                    DisplayString1 = string.Format("{1} = {0:f1} m", (pair2_length * 0.3048), Length[Language]);
                                }
                                else
                                    DisplayString1 = string.Format("{1} = {0:f1} {2}", pair2_length, Length[Language], ft[Language]);
                            }
                            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 156);

                            if (meters)
                            {
                                DisplayString1 = string.Format("{1} = {0:f1} m", (pair3_length * 0.3048), Length[Language]);
                            }
                            else
                                DisplayString1 = string.Format("{1} = {0:f1} {2}", pair3_length, Length[Language], ft[Language]);
                            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 176);

                            // Voice mode has three pairs, so the fourth length row at y 196 is
                            // drawn only for eight-wire cables.
                            if (!Voice_mode)
                            {
                                if (meters)
                                {
                                    DisplayString1 = string.Format("{1} = {0:f1} m", (pair4_length * 0.3048), Length[Language]);
                                }
                                else
                                    DisplayString1 = string.Format("{1} = {0:f1} {2}", pair4_length, Length[Language], ft[Language]);
                                graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 196);
                            }

                            // With a split, the split markers are always drawn. The split wires
                            // are drawn only without a remote, because with a remote the normal
                            // wire view in the next block is drawn instead.
                            if ((Data_modes & 256) != 0)
                            {
                                display_splits();
                                if (!remote_found)
                                    display_split_wires();
                            }
                            // The bottom conductors are drawn when there is no split or when a
                            // remote is present. The wires and shorts also need a remote or
                            // ID_found 0; otherwise the no-remote text appears at the top.
                            if (((Data_modes & 256) == 0) || remote_found)
                            {
                                Display_bottom_conductors();

                                if (remote_found || (ID_found == 0))
                                {
                                    display_wires();
                                    display_shorts();
                                }
                                else
                                    if (ID_found != 0)
                                        graphicsObj.DrawString(ID_No_Remote[Language], myFont, myBrushBlack, X + 10, Y + 40);
                            }
                            // The verdict uses the same condition as the wire drawing, so a cable
                            // screen that shows no wires also shows no good/bad mark.
                            if (remote_found || (ID_found == 0))
                            {
                                if ((Data_modes & 16) != 0)
                                    Display_Bad();
                                else
                                    Display_Good();
                            }
                        }
                    }
                    else if ((Data_modes & 7) == 3)
                    {
                        // Network screen: link state, the advertised capabilities and then the PoE
                        // readings, all read from the last port status fields.
                        Init_ntwrk_screen();
                        Display_link(Port_Status_link);

                        Display_capability(Port_Status_capability);

                        Display_Poe(Enet_volts_min, Enet_volts_high, Enet_volts_Amps, PoE_mode, PoE_Plus);
                    }
                }
            }
        }
        /// <summary>
        /// Repeats MainForm_Paint's drawing step for step, without the Paint_enable check, so the
        /// screen can be redrawn onto graphicsObj outside a paint event.
        /// </summary>
        private void Paint_image()
        {
            Clear_Screen();
            if (Data_modes == 0)
                Init_home_screen();
            else
            {
                Setup_wire_positions();

                if ((Data_modes & 7) == 1)
                {
                    Init_coax_screen();
                    if (meters)
                    {
                        DisplayString1 = string.Format("{1} = {0:f1} m", (pair1_length * 0.3048), Length[Language]);
                    }
                    else
                        DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);

                    graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);
                    if (pair1_length != 0)
                    {
                        if ((Data_modes & 16) != 0)
                        {
                            Display_Bad();
                        }
                        else
                        {
                            Display_Good();
                        }
                    }

                    Display_id(ID_found);

                    display_coax_short();
                }
                else if ((Data_modes & 7) == 2)
                {
                    if (Voice_mode)
                        Init_Voice_screen();
                    else
                        Init_cable_screen();
                    if (vshort)
                    {
                        Display_Warning();
                    }
                    else
                    {
                        Display_id(ID_found);

                        if (meters)
                        {
                            DisplayString1 = string.Format("{1} = {0:f1} m", (pair1_length * 0.3048), Length[Language]);
                        }
                        else
                            DisplayString1 = string.Format("{1} = {0:f1} {2}", pair1_length, Length[Language], ft[Language]);

                        graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 136);
                        if ((!remote_found) && (ID_found == 1))
                            DisplayString1 = string.Format("{0} = -------", Length[Language]);
                        else
                        {
                            if (meters)
                            {
                                DisplayString1 = string.Format("{1} = {0:f1} m", (pair2_length * 0.3048), Length[Language]);
                            }
                            else
                                DisplayString1 = string.Format("{1} = {0:f1} {2}", pair2_length, Length[Language], ft[Language]);
                        }
                        graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 156);

                        if (meters)
                        {
                            DisplayString1 = string.Format("{1} = {0:f1} m", (pair3_length * 0.3048), Length[Language]);
                        }
                        else
                            DisplayString1 = string.Format("{1} = {0:f1} {2}", pair3_length, Length[Language], ft[Language]);
                        graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 176);

                        if (!Voice_mode)
                        {
                            if (meters)
                            {
                                DisplayString1 = string.Format("{1} = {0:f1} m", (pair4_length * 0.3048), Length[Language]);
                            }
                            else
                                DisplayString1 = string.Format("{1} = {0:f1} {2}", pair4_length, Length[Language], ft[Language]);
                            graphicsObj.DrawString(DisplayString1, myFont, myBrushBlack, X + 105, Y + 196);
                        }

                        if ((Data_modes & 256) != 0)
                        {
                            display_splits();
                            if (!remote_found)
                                display_split_wires();
                        }
                        if (((Data_modes & 256) == 0) || remote_found)
                        {
                            Display_bottom_conductors();

                            if (remote_found || (ID_found == 0))
                            {
                                display_wires();
                                display_shorts();
                            }
                            else
                                if (ID_found != 0)
                                graphicsObj.DrawString(ID_No_Remote[Language], myFont, myBrushBlack, X + 10, Y + 40);
                        }
                        if (remote_found || (ID_found == 0))
                        {
                            if ((Data_modes & 16) != 0)
                                Display_Bad();
                            else
                                Display_Good();
                        }
                    }
                }
                else if ((Data_modes & 7) == 3)
                {
                    Init_ntwrk_screen();
                    Display_link(Port_Status_link);

                    Display_capability(Port_Status_capability);

                    Display_Poe(Enet_volts_min, Enet_volts_high, Enet_volts_Amps, PoE_mode, PoE_Plus);
                }
            }
        }

        /// <summary>
        /// Re-reads the file directory, restores the selected saved test into the state fields, and
        /// then Refresh forces an immediate repaint from those fields.
        /// </summary>
        private void FileSelectValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_File_Directory();
            restore_file_data((byte)FileSelectValue.SelectedIndex);
            Refresh();
        }

        /// <summary>
        /// Deletes every selected entry in the list. The buttons stay disabled from start to end so
        /// no other action can run during the file operations.
        /// </summary>
        private void Delete_Test_Click_1(object sender, EventArgs e)
        {
            disableButtons();

            Get_File_Directory();
            for (var x = 0; x < FileSelectValue.Items.Count; x++)
            {
                if (FileSelectValue.GetSelected(x))
                    delete_file((byte)x);
            }

            // When entries remain, the list is rebuilt and Data_modes is reset to 0, which makes
            // the next paint draw the home screen. The first entry is selected only if the rebuilt
            // list is not empty.
            if (FileSelectValue.Items.Count != 0)
            {
                Display_files();
                Data_modes = 0;
                TestName.Text = "";
                if (FileSelectValue.Items.Count != 0)
                    FileSelectValue.SelectedIndex = 0;
                Refresh();
            }

            enableButtons();
        }

        /// <summary>
        /// Removes every saved test, rebuilds the now-empty list and returns to the home screen by
        /// setting Data_modes to 0 and clearing the test name.
        /// </summary>
        private void Delete_All_Tests_Click(object sender, EventArgs e)
        {
            disableButtons();

            delete_all_files();

            Display_files();
            Data_modes = 0;
            TestName.Text = "";
            Refresh();

            enableButtons();
        }

        /// <summary>
        /// Captures the on-screen group box, keeps a 320×240 copy in memoryImage and saves a 12×
        /// enlargement as a JPEG. The scale is the smaller of 3840/320 and 2880/240. Both are 12,
        /// so the image is 3840×2880, and at 1200 dpi that is 3.2 × 2.4 inches.
        /// </summary>
        private void saveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int destinationWidth = 320;
            int destinationHeight = 240;
            float ratio;
            float WidthRatio = 0;
            float HeightRatio = 0;

            WidthRatio = (float)3840 / destinationWidth;
            HeightRatio = (float)2880 / destinationHeight;

            if (HeightRatio < WidthRatio)
                ratio = HeightRatio;
            else
                ratio = WidthRatio;
            int w = (int)(destinationWidth * ratio);
            int h = (int)(destinationHeight * ratio);

            // The group box's position is taken from its bounds and converted to screen
            // coordinates. CopyFromScreen reads whatever is on screen at that spot, so the box
            // must be visible and uncovered when this runs.
            Point ptSource = PointToScreen(new Point(groupBox2.Bounds.X, groupBox2.Bounds.Y));
            Bitmap bitmap = new Bitmap(this.Bounds.Width, this.Bounds.Height, PixelFormat.Format32bppArgb);
            Graphics gSource = Graphics.FromImage(bitmap);

            gSource.CopyFromScreen(ptSource.X, ptSource.Y, 0, 0, groupBox2.Bounds.Size, CopyPixelOperation.SourceCopy);
            // Draws a black border along the top, left and right edges, down to y 217; no bottom
            // edge is drawn.
            gSource.DrawLine(myPen5, 1, 1, 319, 1);
            gSource.DrawLine(myPen5, 1, 1, 1, 217);
            gSource.DrawLine(myPen5, 319, 1, 319, 217);
            Rectangle rect = new Rectangle(0, 0, 320, 240);
            if (memoryImage != null)
                memoryImage.Dispose();
            // Only the top-left 320×240 of the form-sized capture is kept. The previous
            // memoryImage is disposed first so repeated saves don't keep old bitmaps.
            memoryImage = bitmap.Clone(rect, bitmap.PixelFormat);
            gSource.Dispose();
            bitmap.Dispose();

            Bitmap result = new Bitmap(w, h);
            result.SetResolution(1200, 1200);

            Graphics g = Graphics.FromImage(result);
            // Bicubic interpolation smooths the 12× enlargement instead of producing blocky
            // pixels.
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(memoryImage, 0, 0, w, h);

            // Displays a SaveFileDialog so the user can save the image

            SaveFileDialog fileSaver = new SaveFileDialog();

            fileSaver.Title = "Select output file:";
            fileSaver.Filter = "JPeg Image|*.jpg";
            // The current test name is offered as the file name. If the dialog is cancelled
            // nothing is written, but the graphics object and bitmap are still disposed.
            fileSaver.FileName = TestName.Text;
            if (fileSaver.ShowDialog() == DialogResult.OK)
            {
                result.Save(fileSaver.FileName, ImageFormat.Jpeg);
            }
            g.Dispose();
            result.Dispose();
        }

        /// <summary>
        /// Takes the same capture as the save command into memoryImage and then opens the print
        /// dialog. The enlargement values computed here are not used, because
        /// printDocument1_PrintPage_1 does its own scaling when the page is printed.
        /// </summary>
        private void printImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int destinationWidth = 320;
            int destinationHeight = 240;
            float ratio;
            float WidthRatio = 0;
            float HeightRatio = 0;

            WidthRatio = (float)3840 / destinationWidth;
            HeightRatio = (float)2880 / destinationHeight;

            if (HeightRatio < WidthRatio)
                ratio = HeightRatio;
            else
                ratio = WidthRatio;
            int w = (int)(destinationWidth * ratio);
            int h = (int)(destinationHeight * ratio);

            Point ptSource = PointToScreen(new Point(groupBox2.Bounds.X, groupBox2.Bounds.Y));
            Bitmap bitmap = new Bitmap(this.Bounds.Width, this.Bounds.Height, PixelFormat.Format32bppArgb);
            Graphics gSource = Graphics.FromImage(bitmap);

            gSource.CopyFromScreen(ptSource.X, ptSource.Y, 0, 0, groupBox2.Bounds.Size, CopyPixelOperation.SourceCopy);
            gSource.DrawLine(myPen5, 1, 1, 319, 1);
            gSource.DrawLine(myPen5, 1, 1, 1, 217);
            gSource.DrawLine(myPen5, 319, 1, 319, 217);
            Rectangle rect = new Rectangle(0, 0, 320, 240);
            if (memoryImage != null)
                memoryImage.Dispose();
            memoryImage = bitmap.Clone(rect, bitmap.PixelFormat);
            gSource.Dispose();
            bitmap.Dispose();

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDocument1;

            DialogResult result = printDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Print raises the document's page event, whose handler reads memoryImage; that is
                // why the capture above has to finish first.
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Enlarges memoryImage 12× to 3840×2880 and draws it back at 320×240, 100 units from the
        /// top left. In the printer graphics' default hundredth-of-an-inch units this is 3.2 × 2.4
        /// inches, so the 3840-pixel width lands at 1200 pixels per inch, matching SetResolution.
        /// No more pages are requested, so one page is printed.
        /// </summary>
        private void printDocument1_PrintPage_1(object sender, PrintPageEventArgs e)
        {
            int destinationWidth = 320;
            int destinationHeight = 240;
            float ratio;
            float WidthRatio = 0;
            float HeightRatio = 0;

            WidthRatio = (float)3840 / destinationWidth;
            HeightRatio = (float)2880 / destinationHeight;

            if (HeightRatio < WidthRatio)
                ratio = HeightRatio;
            else
                ratio = WidthRatio;
            int w = (int)(destinationWidth * ratio);
            int h = (int)(destinationHeight * ratio);

            Bitmap result = new Bitmap(w, h);
            result.SetResolution(1200, 1200);

            Graphics g = Graphics.FromImage(result);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(memoryImage, 0, 0, w, h);
            e.Graphics.DrawImage(result, 100, 100, 320, 240);
            g.Dispose();
            result.Dispose();
        }

        /// <summary>
        /// Opens the vendor site with Process.Start. Any exception it throws is caught and its
        /// message is shown in a message box.
        /// </summary>
        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set the Url to the navigate to.
            string targetURL = "http://www.vendor.example/";
            try
            {
                Process.Start(targetURL);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }


        /**********************************************************
         **********************************************************
         *                  Start of bootloader program           *
         *     Start of bootloader program Cypress               *
         **********************************************************
         **********************************************************/

        private void Begin_Download_Click(object sender, EventArgs e)
        {
            disableButtons();

            // An update needs a .cyacd file chosen through Load_File_Click_1; without one the user
            // is told and the buttons are enabled again.
            if (Cyacd_found)										// has a .cyacd file been selected yet
            {
                if (!myDeviceDetected)
                {
                    myDeviceDetected = FindTheHid();					// see if the bootloader device is out there
                }
                // If the tester is running its application, a 16-byte report with first byte 0x02
                // asks it to switch to the bootloader. Waiting_for_bootloader is then set, and the
                // update starts from usbHIDDevices_DeviceAttached when the bootloader appears. The
                // buttons stay disabled on this path.
                if (myDeviceDetected)
                {
                    // attempt to put Cable Tester into bootloader mode from the application
                    byte[] myBuf = new byte[16];
                    myBuf[0] = 0x02;
                    WriteToUSB(myBuf);

                    textBox_StatusLog.Text += Please_wait[Language];
                    textBox_StatusLog.SelectionStart = textBox_StatusLog.Text.Length;
                    textBox_StatusLog.ScrollToCaret();
                    Waiting_for_bootloader = true;
                }
                else
                {
                    // If the bootloader is already attached, the update starts at once.
                    // Waiting_for_bootloader, which GetHidDevice has just set, is cleared first so
                    // that a later attach event does not start a second update.
                    if (GetHidDevice())
                    {
                        Waiting_for_bootloader = false;
                        Do_Update();
                    }
                    else
                    {
                        MessageBox.Show(No_Cable_Tester_Detected[Language]);
                        enableButtons();
                    }
                }
            }
            else
            {
                MessageBox.Show("No programming file chosen");
                enableButtons();
            }
        }

        /// <summary>
        /// Looks the bootloader up in usbHIDDevices by vendor and product ID. On success it sets
        /// Waiting_for_bootloader and the status text; it returns false when the device is not
        /// listed. If the lookup throws, the user is told to put the tester in update mode and
        /// false is returned.
        /// </summary>
        public bool GetHidDevice()
        {
            bool DetectedDevice = false;
            try
            {
                // main VID and PID
                BootloaderHIDDevice = usbHIDDevices[0x27D6, 0x0002] as CyHidDevice;
                if (BootloaderHIDDevice != null)
                {
                    DetectedDevice = true;
                    toolStripStatusLabel1.Text = Cable_Tester_Bootloader_Attached[Language];
                    // transitioning to bootloader mode
                    Waiting_for_bootloader = true;
                }
                else
                {
                    DetectedDevice = false;
                }

                return DetectedDevice;
            }
            catch
            {
                MessageBox.Show(Cable_Tester_not_connected_or_not_in_update_mode[Language]);
                return DetectedDevice;
            }
        }

        /// <summary>
        /// The removal message is shown only while no application-mode device has been detected, so
        /// that while the tester switches into bootloader mode the status bar does not report the
        /// bootloader as removed.
        /// </summary>
        private void usbHIDDevices_DeviceRemoved(object sender, EventArgs e)
        {
            if (!myDeviceDetected)
                toolStripStatusLabel1.Text = Cable_Tester_Bootloader_removed[Language];
        }

        /// <summary>
        /// Runs on every USB arrival and repeats the same vendor/product lookup. Do_Update starts
        /// only when the bootloader is present and Begin_Download_Click asked for the switch; this
        /// handler does not clear Waiting_for_bootloader.
        /// </summary>
        private void usbHIDDevices_DeviceAttached(object sender, EventArgs e)
        {
            BootloaderHIDDevice = usbHIDDevices[0x27D6, 0x0002] as CyHidDevice;
            if (BootloaderHIDDevice != null)
            {
                toolStripStatusLabel1.Text = Cable_Tester_Bootloader_Attached[Language];
                if (Waiting_for_bootloader)
                    Do_Update();
            }
        }

        /// <summary>
        /// Chooses the .cyacd file, wires the bootloader's communication delegates, and warns when
        /// the file name does not match the hardware version.
        /// </summary>
        private void Load_File_Click_1(object sender, EventArgs e)
        {
            disableButtons();

            // The last chosen path, kept in the application settings, is offered as the default
            // file name.
            Chosen_File_Cyacd = Settings.Default.DefaultProgramFileName;

            openFileDialog1.Title = "Open CYACD File"; //The title showing in the open file dialog
            openFileDialog1.FileName = Chosen_File_Cyacd;
            openFileDialog1.Filter = "cyacd file|*.cyacd";

            // These delegates and the 64-byte transfer size are set every time this runs, even if
            // the dialog is cancelled, so comm_data is ready before any update starts.
            comm_data.OpenConnection = OpenConnection;
            comm_data.CloseConnection = CloseConnection;
            comm_data.ReadData = ReadData;
            comm_data.WriteData = WriteData;

            comm_data.MaxTransferSize = 64;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //Get file name and display in textbox
                Chosen_File_Cyacd = openFileDialog1.FileName; //The full file string with extension
                textBox1.Text = Path.GetFileName(Chosen_File_Cyacd);

                //Get number of lines in cyacd file
                lines = File.ReadAllLines(Chosen_File_Cyacd).Length - 1;

                //Calculate the step size for the progress bar
                progressBarStepSize = (double)100 / lines;

                // Cyacd_found lets Begin_Download_Click proceed, and saving the path to the
                // settings makes it the default next time.
                Cyacd_found = true;

                Settings.Default.DefaultProgramFileName = Chosen_File_Cyacd;
                Settings.Default.Save();
            }

            // The buttons are enabled again before the hardware check. The hardware is queried
            // whether or not the dialog was accepted, so the check can also run against the
            // previous path.
            enableButtons();

            //Identify the type of hardware
            ReadTypeFromCableProwler();
            // The C and E checks are independent and case-insensitive, so two warnings can appear.
            // For example, version C hardware with a file named "...Version E..." gets both the
            // Version C warning and the non Version E warning.
            if (hardware_type_C && !Chosen_File_Cyacd.ToLower().Contains("version c"))
            {
                MessageBox.Show("Warning! Wrong version for Version C hardware");
            }
            else if (!hardware_type_C && Chosen_File_Cyacd.ToLower().Contains("version c"))
            {
                MessageBox.Show("Warning! Wrong version for non Version C hardware");
            }
            if (hardware_type_E && !Chosen_File_Cyacd.ToLower().Contains("version e"))
            {
                MessageBox.Show("Warning! Wrong version for Version E hardware");
            }
            else if (!hardware_type_E && Chosen_File_Cyacd.ToLower().Contains("version e"))
            {
                MessageBox.Show("Warning! Wrong version for non Version E hardware");
            }

        }
    }
}
