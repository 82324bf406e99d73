/*
 * Reads from a USB HID device found by vendor and product id. Initialize opens the device and
 * starts a read and a report read, whose callbacks pass any non-empty data to OnReadBytes; Stop
 * closes and disposes the device.
 */
using CommonLib;

using System;
using System.Linq;
using System.Threading;

namespace DriverUtils.PhysicalLayer.UsbHid
{
	public class UsbHidHardwareLevel : HardwareLevel<UsbHidHardwareSettings>
	{
		public string Delimiter { get; set; }

		public static void Register(ProtocolPhysicalLayerFactory physicalLayerFactory)
		{
			physicalLayerFactory.Register<UsbHidHardwareLevel, UsbHidHardwareSettings>(ProtocolPhysicalLayer.UsbHid);
		}

		/// <summary>
		/// The device is opened here: the first one whose path holds the Vid and Pid of the settings,
		/// as in "\\?\hid#vid_c251&amp;pid_2201#...". Start only logs them.
		/// </summary>
		public override void Initialize(IHardwareSettings hardwareSettings)
		{
			// When settings were already set, the base call runs Stop first, closing the device
			// opened by the previous Initialize before a new one is searched for.
			base.Initialize(hardwareSettings);

			var devices = HidLibrary.HidDevices.Enumerate();

			device = devices.FirstOrDefault(o => o.DevicePath.IndexOf(settings.Vid + "&" + settings.Pid, StringComparison.OrdinalIgnoreCase) >= 0);
			device.OpenDevice(HidLibrary.DeviceMode.NonOverlapped, HidLibrary.DeviceMode.NonOverlapped, HidLibrary.ShareMode.Exclusive);
			device.MonitorDeviceEvents = true;
			device.Read(ReadData);
			device.ReadReport(ReadReport);
		}

		private HidLibrary.HidDevice device;

		void ReadData(HidLibrary.HidDeviceData data)
		{
			if (data != null && data.Data.Length > 0)
			{
				var bytes = data.Data;
				raiseOnReadBytes(bytes, bytes.Length);
			}

			// Pauses the callback's thread for 100 ms after every read, even one that brought no
			// data.
			Thread.Sleep(100);
		}

		private void ReadReport(HidLibrary.HidReport report)
		{
			// Only a report that exists and carries at least one byte is passed on.
			if (report.Exists && report.Data != null&& report.Data.Length>0)
			{
				var bytes = report.Data;
				raiseOnReadBytes(bytes, bytes.Length);
			}
		}

		public override void Start()
		{
			ApplicationLogger.Information(string.Format("Open USB Hid port[vid='{0}', pid='{1}']", settings.Vid, settings.Pid));
		}

		public override void Write(byte[] message)
		{}

		public override void Stop()
		{
			device.CloseDevice();
			device.Dispose();
		}
	}
}
