/*
 * Holds the vendor and product id strings that UsbHidHardwareLevel matches in device paths,
 * defaulting to vid_C251 and pid_2201, and stores them as the Vid and Pid attributes of its XML
 * element.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DriverUtils.PhysicalLayer.UsbHid
{
	public class UsbHidHardwareSettings : IHardwareSettings, IXmlSerializable, INotifyPropertyChanged
	{
		public UsbHidHardwareSettings()
		{
			Vid = "vid_C251";
			Pid = "pid_2201";
		}

		public string Vid { get; set; }
		public string Pid { get; set; }

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// XmlReader.GetAttribute returns null for a missing attribute, which makes
			// CheckSettings return false.
			Vid = reader.GetAttribute("Vid");
			Pid = reader.GetAttribute("Pid");
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("Vid", Vid);
			writer.WriteAttributeString("Pid", Pid);
		}

		public bool CheckSettings()
		{
			return !String.IsNullOrEmpty(Vid) && !String.IsNullOrEmpty(Pid);
		}

		#region IHardwareSettings Members

		/// <summary>
		/// The factory's GetHardwareLevel(settings) uses this value to pick the USB HID level.
		/// </summary>
		public ProtocolPhysicalLayer HardwareType => ProtocolPhysicalLayer.UsbHid;

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void raisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
