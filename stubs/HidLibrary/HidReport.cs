// Stand-in for HidLibrary.HidDeviceData and HidLibrary.HidReport (HidLibrary, not served by a package registry).
using System;

namespace HidLibrary
{
    /// <summary>
    /// The bytes of one input report as read, report id first.
    /// </summary>
    public class HidDeviceData
    {
        public HidDeviceData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// One input report: the bytes after its report id.
    /// </summary>
    public class HidReport
    {
        public HidReport(byte[] bytes)
        {
            Exists = bytes != null && bytes.Length > 0;
            if (Exists)
            {
                Data = new byte[bytes.Length - 1];
                Array.Copy(bytes, 1, Data, 0, Data.Length);
            }
        }

        public bool Exists { get; private set; }

        public byte[] Data { get; private set; }
    }
}
