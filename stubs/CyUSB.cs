// Stand-in for the CyUSB .NET library (Cypress USB HID access), which is not served here and needs Windows drivers.
// It holds only the members the program calls and hands every report on to the stand-in cable tester
// (StandInCableTester.cs), since no USB HID device is on this machine.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CyUSB
{
    /// <summary>
    /// One HID report: DataBuf holds the report ID byte, then the report's 64 data bytes.
    /// </summary>
    public class CyHidReport
    {
        public byte ID = 0;
        public byte[] DataBuf = new byte[65];
        public int RptByteLen { get { return DataBuf.Length; } }
    }

    /// <summary>
    /// The tester as one HID device, under the product ID it was found with.
    /// </summary>
    public class CyHidDevice
    {
        readonly ushort productID;
        public CyHidReport Inputs = new CyHidReport();
        public CyHidReport Outputs = new CyHidReport();
        public CyHidReport Features = new CyHidReport();

        internal CyHidDevice(ushort productID)
        {
            this.productID = productID;
        }

        /// <summary>Takes the next input report into Inputs.DataBuf; false when the device sends none.</summary>
        public bool ReadInput()
        {
            byte[] report = StandInCableTester.ReadReport(productID);
            if (report == null)
                return false;
            Array.Copy(report, 0, Inputs.DataBuf, 1, report.Length);
            return true;
        }

        /// <summary>Sends Outputs.DataBuf's 64 data bytes; false when the device is gone.</summary>
        public bool WriteOutput()
        {
            byte[] report = new byte[64];
            Array.Copy(Outputs.DataBuf, 1, report, 0, report.Length);
            return StandInCableTester.WriteReport(productID, report);
        }
    }

    /// <summary>
    /// The attached HID devices. DeviceAttached and DeviceRemoved are raised on the thread that made the list, after
    /// the call that re-enumerated the device has returned.
    /// </summary>
    public class USBDeviceList : IDisposable
    {
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly Dictionary<ushort, CyHidDevice> devices = new Dictionary<ushort, CyHidDevice>();
        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;

        public USBDeviceList()
        {
            StandInCableTester.PowerUp();
            StandInCableTester.Reenumerated += Reenumerated;
        }

        /// <summary>The attached device with this vendor and product ID, or null.</summary>
        public CyHidDevice this[int VID, int PID]
        {
            get
            {
                if (VID != StandInCableTester.VendorID || PID != StandInCableTester.ProductID)
                    return null;
                if (!devices.ContainsKey((ushort)PID))
                    devices[(ushort)PID] = new CyHidDevice((ushort)PID);
                return devices[(ushort)PID];
            }
        }

        void Reenumerated()
        {
            context.Post(state => DeviceRemoved?.Invoke(this, EventArgs.Empty), null);
            context.Post(state => DeviceAttached?.Invoke(this, EventArgs.Empty), null);
        }

        public void Dispose()
        {
            StandInCableTester.Reenumerated -= Reenumerated;
        }
    }
}
