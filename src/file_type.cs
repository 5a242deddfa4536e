using System;
using System.Text;

namespace CableTester
{
    /// <summary>
    /// One stored test as the tester keeps it: 96 bytes (FILE_SIZE) in the tester's memory, which holds 256 of them
    /// (MAX_FILES). A slot whose first byte is 0 or 0xFF (erased) holds no test. Words are little-endian.
    ///   0-19   test name, ASCII, padded with 0
    ///   20-21  Data_modes
    ///   22-29  pair1_length to pair4_length, 2 bytes each, in tenths of a foot
    ///   30     ID_found
    ///   31     0x01 remote_found, 0x02 crossover, 0x04 coax_mode, 0x08 Voice_mode, 0x10 vshort, 0x20 Wshort,
    ///          0x40 Wire_Type, 0x80 Pair_order
    ///   32     0x01 meters, 0x02 PoE_Plus
    ///   33-41  x_val[0] to x_val[8]
    ///   42-50  Split_wire[0] to Split_wire[8]
    ///   51     pair_short
    ///   52-57  FastLink_Register, Port_Status_capability, Port_Status_link
    ///   58-63  Enet_volts_min and Enet_volts_high in tenths of a volt, Enet_volts_Amps in mA
    ///   64     PoE_mode
    ///   65-68  RJ45_NVP and Coax_NVP, in thousandths
    ///   69-95  not used
    /// </summary>
    class file_type
    {
        public const int SIZE = 96;
        private readonly byte[] data = new byte[SIZE];

        public file_type(byte[] memory, int slot)
        {
            Array.Copy(memory, slot * SIZE, data, 0, SIZE);
        }

        public bool Used { get { return data[0] != 0 && data[0] != 0xFF; } }
        public string Name { get { return Encoding.ASCII.GetString(data, 0, 20).TrimEnd('\0'); } }
        public ushort Data_modes { get { return Word(20); } }
        public double pair1_length { get { return Word(22) / 10.0; } }
        public double pair2_length { get { return Word(24) / 10.0; } }
        public double pair3_length { get { return Word(26) / 10.0; } }
        public double pair4_length { get { return Word(28) / 10.0; } }
        public byte ID_found { get { return data[30]; } }
        public bool remote_found { get { return (data[31] & 0x01) != 0; } }
        public bool crossover { get { return (data[31] & 0x02) != 0; } }
        public bool coax_mode { get { return (data[31] & 0x04) != 0; } }
        public bool Voice_mode { get { return (data[31] & 0x08) != 0; } }
        public bool vshort { get { return (data[31] & 0x10) != 0; } }
        public bool Wshort { get { return (data[31] & 0x20) != 0; } }
        public bool Wire_Type { get { return (data[31] & 0x40) != 0; } }
        public bool Pair_order { get { return (data[31] & 0x80) != 0; } }
        public bool meters { get { return (data[32] & 0x01) != 0; } }
        public bool PoE_Plus { get { return (data[32] & 0x02) != 0; } }
        public byte[] x_val { get { return Bytes(33, 9); } }
        public byte[] Split_wire { get { return Bytes(42, 9); } }
        public byte pair_short { get { return data[51]; } }
        public ushort FastLink_Register { get { return Word(52); } }
        public ushort Port_Status_capability { get { return Word(54); } }
        public ushort Port_Status_link { get { return Word(56); } }
        public double Enet_volts_min { get { return Word(58) / 10.0; } }
        public double Enet_volts_high { get { return Word(60) / 10.0; } }
        public double Enet_volts_Amps { get { return Word(62) / 1000.0; } }
        public byte PoE_mode { get { return data[64]; } }
        public double RJ45_NVP { get { return Word(65) / 1000.0; } }
        public double Coax_NVP { get { return Word(67) / 1000.0; } }

        private ushort Word(int offset)
        {
            return BitConverter.ToUInt16(data, offset);
        }

        private byte[] Bytes(int offset, int count)
        {
            byte[] values = new byte[count];
            Array.Copy(data, offset, values, 0, count);
            return values;
        }
    }
}
