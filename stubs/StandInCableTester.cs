// Stand-in for the cable tester itself (the USB device), which is not on this machine. It answers the reports the
// program sends as the tester does, keeping its stored tests in a disk file. Settings, read when a device list is
// made (environment variables):
//   CABLE_TESTER_MEMORY      the file that holds the tester's memory (256 tests of 96 bytes; an absent file is an
//                            erased memory). Without it no tester is attached.
//   CABLE_TESTER_HARDWARE    C or E: the hardware type the tester reports (none by default).
//   CABLE_TESTER_BOOTLOADER  1: the tester is attached in its bootloader.
//   CABLE_TESTER_SILICON_ID  the silicon ID its bootloader reports, in hex (default 1E2D3C4B).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace CyUSB
{
    public static class StandInCableTester
    {
        public const ushort VendorID = 0x27D6;
        public const ushort ApplicationProductID = 0x0001;
        public const ushort BootloaderProductID = 0x0002;
        const int MemorySize = 256 * 96;
        const int ReportSize = 64;
        const int RowWriteTime = 25;    // ms to write one flash row

        /// <summary>The product ID the tester is attached under; 0 while none is attached.</summary>
        public static ushort ProductID { get; private set; }

        /// <summary>The flash rows the bootloader has kept, by array ID * 65536 + row number.</summary>
        public static readonly Dictionary<int, byte[]> Rows = new Dictionary<int, byte[]>();

        internal static event Action Reenumerated;

        static readonly Queue<byte[]> inputReports = new Queue<byte[]>();
        static readonly List<byte> received = new List<byte>();
        static int memoryReportsToCome;

        static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

        internal static void PowerUp()
        {
            inputReports.Clear();
            received.Clear();
            Rows.Clear();
            memoryReportsToCome = 0;
            if (Setting("CABLE_TESTER_BOOTLOADER") == "1")
                ProductID = BootloaderProductID;
            else
                ProductID = Setting("CABLE_TESTER_MEMORY") == null ? (ushort)0 : ApplicationProductID;
        }

        static void Reenumerate(ushort productID)
        {
            inputReports.Clear();
            received.Clear();
            ProductID = productID;
            Reenumerated?.Invoke();
        }

        internal static byte[] ReadReport(ushort productID)
        {
            if (productID != ProductID || inputReports.Count == 0)
                return null;
            return inputReports.Dequeue();
        }

        internal static bool WriteReport(ushort productID, byte[] report)
        {
            if (productID != ProductID)
                return false;
            if (ProductID == ApplicationProductID)
                Application(report);
            else
                Bootloader(report);
            return true;
        }

        /// <summary>
        /// Application commands, in the first byte: 0x01 sends the memory in 64-byte input reports; 0x02 restarts
        /// into the bootloader; 0x03 takes the next 384 output reports as the new memory; 0x04 answers the hardware
        /// type ('C', 'E' or 0).
        /// </summary>
        static void Application(byte[] report)
        {
            string file = Setting("CABLE_TESTER_MEMORY");
            if (memoryReportsToCome > 0)
            {
                received.AddRange(report);
                if (--memoryReportsToCome == 0)
                    File.WriteAllBytes(file, received.ToArray());
                return;
            }
            switch (report[0])
            {
                case 0x01:
                    byte[] memory = Enumerable.Repeat((byte)0xFF, MemorySize).ToArray();
                    if (File.Exists(file))
                        File.ReadAllBytes(file).Take(MemorySize).ToArray().CopyTo(memory, 0);
                    for (int i = 0; i < MemorySize; i += ReportSize)
                    {
                        byte[] input = new byte[ReportSize];
                        Array.Copy(memory, i, input, 0, ReportSize);
                        inputReports.Enqueue(input);
                    }
                    break;
                case 0x02:
                    Reenumerate(BootloaderProductID);
                    break;
                case 0x03:
                    received.Clear();
                    memoryReportsToCome = MemorySize / ReportSize;
                    break;
                case 0x04:
                    byte[] type = new byte[ReportSize];
                    type[0] = (byte)(Setting("CABLE_TESTER_HARDWARE") ?? "\0")[0];
                    inputReports.Enqueue(type);
                    break;
            }
        }

        /// <summary>
        /// Bootloader packets: command, payload length, payload. 0x38 enters the bootloader and answers the silicon
        /// ID (4 bytes, little-endian) and revision; 0x37 adds row data; 0x39 (array ID, row number high and low
        /// byte, checksum, last row data) checks the row and keeps it; 0x3B leaves the bootloader. Each but 0x3B is
        /// answered with a status byte first, 0 for success.
        /// </summary>
        static void Bootloader(byte[] report)
        {
            byte[] payload = report.Skip(2).Take(report[1]).ToArray();
            byte[] answer = new byte[ReportSize];
            switch (report[0])
            {
                case 0x38:
                    received.Clear();
                    uint siliconID = Convert.ToUInt32(Setting("CABLE_TESTER_SILICON_ID") ?? "1E2D3C4B", 16);
                    BitConverter.GetBytes(siliconID).CopyTo(answer, 1);
                    break;
                case 0x37:
                    received.AddRange(payload);
                    break;
                case 0x39:
                    received.AddRange(payload.Skip(4));
                    int sum = payload[0] + payload[1] + payload[2] + payload[3] + (received.Count >> 8) + (received.Count & 0xFF) + received.Sum(b => b);
                    Thread.Sleep(RowWriteTime);
                    if ((sum & 0xFF) == 0)
                        Rows[payload[0] * 65536 + payload[1] * 256 + payload[2]] = received.ToArray();
                    else
                        answer[0] = 1;
                    received.Clear();
                    break;
                case 0x3B:
                    Reenumerate(ApplicationProductID);
                    return;
            }
            inputReports.Enqueue(answer);
        }
    }
}
