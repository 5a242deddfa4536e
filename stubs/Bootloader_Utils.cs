// Stand-in for the bootloader host library (Bootloader_Utils), which is not served here. Written from the program's
// calls: CyBtldr_Program reads a .cyacd file and programs it row by row through the caller's communication
// callbacks, in the packets that the stand-in cable tester's bootloader takes (StandInCableTester.cs).
// The program names ReturnCodes through `using Bootloader_Utils;` and calls Bootloader_Utils.CyBtldr_Program from
// namespace CableTester, so the codes live in that namespace and the calls in a class of CableTester.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Bootloader_Utils;

namespace Bootloader_Utils
{
    public enum ReturnCodes
    {
        CYRET_SUCCESS = 0,
        CYRET_ERR_FILE = 1,          // the file cannot be read or a line is not well formed
        CYRET_ERR_CHECKSUM = 2,      // a row's checksum does not fit its bytes
        CYRET_ERR_DEVICE = 3,        // the device's silicon ID differs from the file's
        CYRET_ERR_BTLDR = 4,         // the bootloader refused a row
        CYRET_ERR_COMM_MASK = 0x100  // set in every code that a failed OpenConnection, ReadData or WriteData causes
    }
}

namespace CableTester
{
    public static class Bootloader_Utils
    {
        const byte CMD_SEND_DATA = 0x37;
        const byte CMD_ENTER_BOOTLOADER = 0x38;
        const byte CMD_PROGRAM_ROW = 0x39;
        const byte CMD_EXIT_BOOTLOADER = 0x3B;

        public delegate void CyBtldr_ProgressUpdate(byte arrayID, ushort rowNum);

        public struct CyBtldr_CommunicationsData
        {
            public Func<int> OpenConnection;
            public Func<int> CloseConnection;
            public Func<IntPtr, int, int> ReadData;
            public Func<IntPtr, int, int> WriteData;
            public int MaxTransferSize;
        }

        /// <summary>
        /// Programs the .cyacd file. Its first line is hex: silicon ID (4 bytes), silicon revision, checksum type.
        /// Each further line is one flash row: ':' then hex: array ID, row number (2 bytes, big-endian), data length
        /// (2 bytes), the data and a checksum byte, the two's complement of the sum of the bytes before it.
        /// Returns a ReturnCodes value.
        /// </summary>
        public static int CyBtldr_Program(string file, ref CyBtldr_CommunicationsData comm, CyBtldr_ProgressUpdate update)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(file);
            }
            catch (Exception)
            {
                return (int)ReturnCodes.CYRET_ERR_FILE;
            }
            byte[] header = lines.Length == 0 ? null : Hex(lines[0]);
            if (header == null || header.Length != 6)
                return (int)ReturnCodes.CYRET_ERR_FILE;

            int status = comm.OpenConnection();
            if (status != 0)
                return (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;

            byte[] answer = new byte[comm.MaxTransferSize];
            status = Send(comm, CMD_ENTER_BOOTLOADER, new byte[0], 0, 0, answer);
            if (status == 0 && !answer.Skip(1).Take(4).Reverse().SequenceEqual(header.Take(4)))
                status = (int)ReturnCodes.CYRET_ERR_DEVICE;

            for (int line = 1; line < lines.Length && status == 0; line++)
            {
                byte[] row = lines[line].StartsWith(":") ? Hex(lines[line].Substring(1)) : null;
                if (row == null || row.Length < 6 || row.Length != 6 + (row[3] << 8 | row[4]))
                    status = (int)ReturnCodes.CYRET_ERR_FILE;
                else if ((row.Sum(b => b) & 0xFF) != 0)
                    status = (int)ReturnCodes.CYRET_ERR_CHECKSUM;
                else
                    status = ProgramRow(comm, row, answer);
                if (status == 0)
                    update(row[0], (ushort)(row[1] << 8 | row[2]));
            }

            if (status == 0)
                status = Send(comm, CMD_EXIT_BOOTLOADER, new byte[0], 0, 0, null);
            comm.CloseConnection();
            return status;
        }

        /// <summary>Sends the row's data in packets of at most MaxTransferSize bytes, the last one with the row's
        /// array ID, number and checksum.</summary>
        static int ProgramRow(CyBtldr_CommunicationsData comm, byte[] row, byte[] answer)
        {
            int status = 0;
            int checksum = row.Length - 1;
            int position = 5;
            while (status == 0 && checksum - position > comm.MaxTransferSize - 6)
            {
                status = Send(comm, CMD_SEND_DATA, row, position, comm.MaxTransferSize - 2, answer);
                position += comm.MaxTransferSize - 2;
            }
            if (status != 0)
                return status;
            byte[] last = new byte[] { row[0], row[1], row[2], row[checksum] }.Concat(row.Skip(position).Take(checksum - position)).ToArray();
            return Send(comm, CMD_PROGRAM_ROW, last, 0, last.Length, answer);
        }

        /// <summary>Writes one packet (command, payload length, payload) and, where an answer is wanted, reads it;
        /// the answer's first byte is the bootloader's status.</summary>
        static int Send(CyBtldr_CommunicationsData comm, byte command, byte[] data, int offset, int count, byte[] answer)
        {
            byte[] packet = new byte[comm.MaxTransferSize];
            packet[0] = command;
            packet[1] = (byte)count;
            Array.Copy(data, offset, packet, 2, count);
            IntPtr buffer = Marshal.AllocHGlobal(packet.Length);
            try
            {
                Marshal.Copy(packet, 0, buffer, packet.Length);
                int status = comm.WriteData(buffer, packet.Length);
                if (status == 0 && answer != null)
                {
                    status = comm.ReadData(buffer, answer.Length);
                    Marshal.Copy(buffer, answer, 0, answer.Length);
                }
                if (status != 0)
                    return (int)ReturnCodes.CYRET_ERR_COMM_MASK | status;
                return answer == null || answer[0] == 0 ? 0 : (int)ReturnCodes.CYRET_ERR_BTLDR;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        static byte[] Hex(string text)
        {
            text = text.Trim();
            if (text.Length % 2 != 0 || !text.All(Uri.IsHexDigit))
                return null;
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
        }
    }
}
