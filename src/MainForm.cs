using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Security.Policy;
using Microsoft.Win32.SafeHandles;

using CyUSB;    //This is required to use the CyUSB.dll .NET wrapper library in C#.


namespace CableTester
{  
    public partial class MainForm : Form
    {
        #region global definitions

        /// <summary>
        /// Return codes shared by the open, close, read and write calls. Zero means success, and
        /// any other value names the step that failed.
        /// </summary>
        internal const int ERR_SUCCESS = 0;
        internal const int ERR_OPEN = 1;
        internal const int ERR_CLOSE = 2;
        internal const int ERR_READ = 3;
        internal const int ERR_WRITE = 4;

        /// <summary>
        /// At most 256 stored tests of 96 bytes each, so a full read is 256 × 96 = 24,576 bytes.
        /// </summary>
        private const UInt16 MAX_FILES = 256;
        private const UInt16 FILE_SIZE = 96;   // Changed this size to 96 instead of 64 to accommodate new header in tester v109.

        //Bits used to identify short led's when writing.
        //Done to save space as were running out of room in binary.
        private const Byte SHORT1 = 0x01; // 1
        /// <summary>
        /// Each short flag uses its own bit so several pairs fit in one byte. For example, shorts
        /// on pairs 1 and 3 give SHORT1 | SHORT3 = 0x05.
        /// </summary>
        private const Byte SHORT2 = 0x02; // 2
        private const Byte SHORT3 = 0x04; // 4
        private const Byte SHORT4 = 0x08; // 8

        //Status bits;  read from device  
        private const UInt16 PORT_HP_MDIX = 0x8000;
        /// <summary>
        /// Each status flag is a separate bit of a 16-bit word read from the device and is tested
        /// with a bitwise AND. Bit 0x4000 is not named here.
        /// </summary>
        private const UInt16 PORT_REVERSED_POLARITY = 0x2000;
        private const UInt16 PORT_RX_FLOW_CTRL = 0x1000;
        private const UInt16 PORT_TX_FLOW_CTRL = 0x800;
        private const UInt16 PORT_STAT_SPEED_100MBIT = 0x400;
        private const UInt16 PORT_STAT_FULL_DUPLEX = 0x200;
        private const UInt16 PORT_MDIX_STATUS = 0x80;
        private const UInt16 PORT_AUTO_NEG_COMPLETE = 0x40;
        private const UInt16 PORT_STATUS_LINK_GOOD = 0x20;
        private const UInt16 PORT_REMOTE_SYM_PAUSE = 0x10;
        private const UInt16 PORT_REMOTE_100BTX_FD = 0x08;
        private const UInt16 PORT_REMOTE_100BTX = 0x04;
        private const UInt16 PORT_REMOTE_10BT_FD = 0x02;
        private const UInt16 PORT_REMOTE_10BT = 0x01;

        FileStream file_data_CSV;

        // The tester in application mode: VID 0x27D6, this product ID (the bootloader is 0x0002).
        private const UInt16 CABLE_TESTER_PID = 0x0001;
        // Commands to the tester in application mode, in the first byte of an output report. 0x02 (restart
        // into the bootloader) is sent by Begin_Download_Click.
        private const Byte READ_TESTS = 0x01;       // answered with the stored tests in 64-byte input reports
        private const Byte WRITE_TESTS = 0x03;      // followed by the stored tests in 64-byte output reports
        private const Byte READ_HARDWARE_TYPE = 0x04;   // answered with 'C', 'E' or 0
        private CyHidDevice CableTesterHIDDevice;
        #endregion

        /// <summary>
        /// The fractional progress accumulator is kept as a double so that small steps add up.
        /// Truncating each step to an int would lose them.
        /// </summary>
        double progressBarProgress = 0;
        byte pair_short;
        UInt16 Number_of_files = 0;

        byte cable_mode_display = 0;
        byte coax_mode_display = 0;
        byte enet_mode_display = 0;
        bool crossover;
        byte remote_error;
        byte cable_error;
        bool coax_mode;
        Rectangle PassRectangle;
        Rectangle SetupBlackRectangle;
        Rectangle RJ45BlackRectangle1;
        Rectangle RJ45BlackRectangle2;
        Rectangle RJ45BlackRectangle;
        Rectangle CoaxBlackRectangle;
        Rectangle HomeBlackRectangle;
        Rectangle PhoneBlackRectangle;
        Rectangle NetworkBlackRectangle;
        Rectangle CoaxBlackSmallRectangle;
        Rectangle RulerRectangle;
        Rectangle PowerRectangle;
        Rectangle ClockRectangle;
        Rectangle ClockRectangle1;
        Rectangle ClockRectangle2;
        Rectangle LightBulbRectangle;
        Rectangle ToneBlackRectangle;
        Rectangle ToneBlackRectangle1;
        Rectangle UPdownArrowsRectangle;
        Rectangle UPdownArrowsRectangle1;
        Rectangle UPdownArrowsRectangle2;
        Rectangle UPdownArrowsRectangle3;
        Rectangle UPdownArrowsRectangle4;
        Rectangle LinkLEDRectangle;
        Rectangle BlueRightArrowRectangle;
        Rectangle BlueRightArrowRectangle1;
        Rectangle FailRectangle;
        Rectangle CoaxMediumRectangle;
        Rectangle WarningRectangle;
        Rectangle BlueLeftRightArrowsRectangle;
        Rectangle BlueLeftRightArrowsRectangle1;
        Rectangle BlueLeftRightArrowsRectangle2;
        Rectangle carriagereturnRectangle;
        Rectangle carriagereturnRectangle1;
        Rectangle CableTestPlainbackgroundantialisingRectangle;
        Rectangle NetworkplainbackgroundRectangle;
        Rectangle TonePlainBackgroundRectangle;
        Rectangle AudioWaveRectangle;
        Rectangle LinkBlinkRectangle;

        Font myFont1;
        file_type Ftemp_data;
        file_type file_data;
        UInt16 programBufferMaxAddress;
        byte[] programBuffer;
        byte[] FileInputBuffer = new byte[MAX_FILES * FILE_SIZE];

        private IntPtr deviceNotificationHandle;
        private Boolean exclusiveAccess;
        private SafeFileHandle hidHandle;
        private String hidUsage;
        private String myDevicePathName;
        private SafeFileHandle readHandle;
        private SafeFileHandle writeHandle;

        private SaveFileDialog saveFileDialog1;
        private StatusStrip statusStrip1;
        private HelpProvider helpProvider1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openFileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private MenuStrip menuStrip1;
        private RichTextBox rtfTerminal;
        private ToolTip toolTip1;
        private Button ReadFromCableTester;
        private GroupBox groupBox1;
        private Label FlashFileName;
        private Label label1;
        private Button WriteToCableTester;
        private ToolStripMenuItem saveFileToolStripMenuItem;
        private Label label2;
        private Button Delete_Test;
        private Label label3;
        private Button Delete_All_Tests;
        private ToolStripMenuItem saveImageToolStripMenuItem;
        private PrintDialog printDialog1;
        private ToolStripMenuItem printImageToolStripMenuItem;
        private ProgressBar progressBar1;
        private Button Begin_Download;
        private Label label4;
        private Button Load_File;
        private GroupBox groupBox3;
        private ToolStripMenuItem savePDFToolStripMenuItem;
        private ToolStripMenuItem createCSVReportToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem chineseToolStripMenuItem;
        private ToolStripMenuItem italianToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem deutschToolStripMenuItem;
        private ToolStripMenuItem italianoToolStripMenuItem;

        public MainForm()
        {
            InitializeComponent();
            Language = CableTester.Properties.Settings.Default.Language;
            Refresh_Language();
            usbHIDDevices = new USBDeviceList();
            usbHIDDevices.DeviceAttached += usbHIDDevices_DeviceAttached;
            usbHIDDevices.DeviceRemoved += usbHIDDevices_DeviceRemoved;
            graphicsObj = groupBox2.CreateGraphics();
            Paint_enable = true;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Text + "\r" + Application.ProductVersion, About[Language]);
        }

        private void enableButtons()
        {
            ReadFromCableTester.Enabled = WriteToCableTester.Enabled = Delete_Test.Enabled = true;
            Delete_All_Tests.Enabled = Load_File.Enabled = Begin_Download.Enabled = true;
        }

        private void disableButtons()
        {
            ReadFromCableTester.Enabled = WriteToCableTester.Enabled = Delete_Test.Enabled = false;
            Delete_All_Tests.Enabled = Load_File.Enabled = Begin_Download.Enabled = false;
        }

        private void Shutdown()
        {
            usbHIDDevices.Dispose();
        }

        /// <summary>
        /// Opens USBisp device
        /// </summary>
        /// <returns>Error code</returns>
        public int OpenConnection()
        {
            int iRetVal = ERR_SUCCESS;
            bool bSuccess = false;

            // Finds the vendor ID/product ID of our device
            bSuccess = GetHidDevice();

            // If we get an handle to the device
            if (!bSuccess)
            {
                iRetVal = ERR_OPEN;
            }

            return iRetVal;
        }

        /// <summary>
        /// Closes the connection with USBisp device
        /// </summary>
        /// <returns>Returns error code</returns>
        public int CloseConnection()
        {
            int iRetVal = ERR_SUCCESS;

            // Close the device handle            
            BootloaderHIDDevice = null;

            return iRetVal;
        }

        #region USB Read/Write methods

        public int ReadData(IntPtr buffer, int size)
        {
            int iRetVal;
            bool bStatus = false;
            byte[] tmp;
 
            // If we have an handle to the device
            if (GetHidDevice())
            {
                // Get the data packet
                bStatus = BootloaderHIDDevice.ReadInput();
                tmp = BootloaderHIDDevice.Inputs.DataBuf; 

                // copy the retrived data
                Marshal.Copy(tmp, 1, buffer, Math.Min(size, tmp.Length - 1));

                // Set the result based on if we retrieved the
                // data successfully
                iRetVal = (bStatus == true) ? ERR_SUCCESS : ERR_READ;
            }
            else { iRetVal = ERR_READ; }
            return iRetVal;
        }

        /// <summary>
        /// Writes data to a USB device.
        /// buffer[0] must contain report ID
        /// </summary>
        /// <param name="buffer">Pointer to a memory location containing data to write</param>
        /// <param name="size">Size of data to be written</param>
        /// <returns>Returns error code</returns>
        public int WriteData(IntPtr buffer, int size)
        {
            byte[] tmp = new byte[64];
            bool bStatus = true;

            // tmp is fixed at 64 bytes, so a size above 64 makes this copy throw before anything
            // is sent.
            Marshal.Copy(buffer, tmp, 0, size);

            // Make an initial attempt to write data
            if (GetHidDevice())
            {
                // Byte 0 of the output report always carries the device's report ID. The caller's
                // data therefore starts at index 1, so DataBuf must hold at least size + 1 bytes.
                BootloaderHIDDevice.Outputs.DataBuf[0] = BootloaderHIDDevice.Outputs.ID;
                // The loop runs through size inclusive. Each caller byte tmp[i-1] moves up one
                // slot to make room for the ID, so 64 payload bytes fill DataBuf[1] through
                // DataBuf[64].
                for (int i = 1; i <= size; i++)
                {
                    BootloaderHIDDevice.Outputs.DataBuf[i] = tmp[i-1];
                }

                bStatus = BootloaderHIDDevice.WriteOutput();
                if (true == bStatus) return ERR_SUCCESS;
                else return ERR_WRITE;
            }
            else return ERR_WRITE;
        }

        /// <summary>
        /// This function is called by the Bootloader Host library to send progress information.
        /// Program will have to implement this function so that it can display the progress information 
        /// in the way that it suits it.
        /// </summary>
        /// <param name="arrayID">Current array ID</param>
        /// <param name="rowNum">Current row number</param>
        public void ProgressUpdate(byte arrayID, UInt16 rowNum)
        {
            progressBarProgress = progressBarProgress + progressBarStepSize;
            // The value is only pushed to the bar while it stays inside 0 to 100, which keeps
            // rounding drift from a fractional step from going out of range. With a step of 2.5
            // and 40 rows, the bar reaches exactly 100. Any later overshoot is ignored and the bar
            // stays at its last value.
            if (progressBarProgress >= 0 && progressBarProgress <= 100)
            {
                progressBar1.Value = (int)progressBarProgress;
                // DoEvents pumps the message queue inside this callback. That lets other UI
                // events, including button clicks, run before the write finishes.
                Application.DoEvents(); //To make sure that the values refresh on the progress bar.
            }
        }
	#endregion

        /// <summary>
        /// Returns maximum transfer size value.
        /// We will set equal to the Feature Report, and 
        /// the NAK will still work for is feature sets 
        /// when NAK <= 64.
        /// </summary>
        public UInt32 MaxTransferSize
        {
            // Reads the feature report length from the current device. It throws if
            // BootloaderHIDDevice is null, for example after CloseConnection.
            get { return (UInt32)this.BootloaderHIDDevice.Features.RptByteLen; }
        }
    }
}
