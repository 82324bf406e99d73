// Stand-in for HidLibrary.HidDevice and its enums (HidLibrary, not served by a package registry); hands on to HidSharp.
using System;
using System.IO;
using System.Threading;
using HidSharp;

namespace HidLibrary
{
    public enum DeviceMode
    {
        NonOverlapped = 0,
        Overlapped = 1
    }

    public enum ShareMode
    {
        Exclusive = 0,
        ShareRead = 1,
        ShareWrite = 2
    }

    /// <summary>
    /// One HID device. Read and ReadReport keep reading input reports on a background thread and hand
    /// each one to the callback until the device is closed.
    /// </summary>
    public class HidDevice : IDisposable
    {
        private readonly HidSharp.HidDevice _device;
        private HidStream _stream;

        internal HidDevice(HidSharp.HidDevice device)
        {
            _device = device;
        }

        public string DevicePath
        {
            get { return _device.DevicePath; }
        }

        /// <summary>
        /// Setting this has no effect in this stub, unlike HidLibrary, which then watches for the
        /// device being inserted or removed.
        /// </summary>
        public bool MonitorDeviceEvents { get; set; }

        /// <summary>
        /// This stub ignores readMode and writeMode, unlike HidLibrary, which opens the device for
        /// overlapped or blocking I/O by them.
        /// </summary>
        public void OpenDevice(DeviceMode readMode, DeviceMode writeMode, ShareMode shareMode)
        {
            var config = new OpenConfiguration();
            config.SetOption(OpenOption.Exclusive, shareMode == ShareMode.Exclusive);
            HidStream stream;
            if (!_device.TryOpen(config, out stream))
                throw new IOException("Cannot open HID device " + DevicePath);
            stream.ReadTimeout = Timeout.Infinite;
            _stream = stream;
        }

        public void Read(Action<HidDeviceData> callback)
        {
            StartReading(bytes => callback(new HidDeviceData(bytes)));
        }

        public void ReadReport(Action<HidReport> callback)
        {
            StartReading(bytes => callback(new HidReport(bytes)));
        }

        private void StartReading(Action<byte[]> onReport)
        {
            var stream = _stream;
            if (stream == null)
                throw new InvalidOperationException("HID device is not open: " + DevicePath);
            var thread = new Thread(() =>
            {
                var buffer = new byte[Math.Max(1, _device.GetMaxInputReportLength())];
                try
                {
                    while (true)
                    {
                        var len = stream.Read(buffer, 0, buffer.Length);
                        if (len <= 0)
                            break;
                        var bytes = new byte[len];
                        Array.Copy(buffer, bytes, len);
                        onReport(bytes);
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true, Name = "HID read" };
            thread.Start();
        }

        public void CloseDevice()
        {
            var stream = Interlocked.Exchange(ref _stream, null);
            if (stream != null)
                stream.Dispose();
        }

        public void Dispose()
        {
            CloseDevice();
        }
    }
}
