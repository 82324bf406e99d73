/*
 * Serial line settings with defaults of COM1 at 9600 baud, 8 data bits, no parity and one stop
 * bit. ReadXml needs every attribute: a missing BaudRate or DataBits makes int.Parse throw, and a
 * missing StopBits or Parity makes Enum.Parse throw. WriteXml writes the enum names, which
 * Enum.Parse reads back.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace DriverUtils.PhysicalLayer.Serial
{
	public class SerialHardwareSettings : IHardwareSettings
	{
		public SerialHardwareSettings()
		{
			PortName = "COM1";
			BaudRate = 9600;
			DataBits = 8;
			StopBits = System.IO.Ports.StopBits.One;
			Parity = System.IO.Ports.Parity.None;
		}

	    public string PortName { get; set; }
	    public int BaudRate { get; set; }
	    public int DataBits { get; set; }
	    public System.IO.Ports.StopBits StopBits { get; set; }
	    public System.IO.Ports.Parity Parity { get; set; }

		// Базовый из IXmlSerializable
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Читает свойства текущего объекта из атрибутов xml.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			PortName = reader.GetAttribute("PortName");
			BaudRate = int.Parse(reader.GetAttribute("BaudRate"));
			DataBits = int.Parse(reader.GetAttribute("DataBits"));
			// Expects an enum name such as "One", or its numeric value.
			StopBits = (StopBits)Enum.Parse(typeof(StopBits), reader.GetAttribute("StopBits"));
			Parity = (Parity)Enum.Parse(typeof(Parity), reader.GetAttribute("Parity"));
		}

		/// <summary>
		/// Записывает свойства текущего объекта в атрибуты xml.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("PortName", PortName);
			writer.WriteAttributeString("BaudRate", BaudRate.ToString());
			writer.WriteAttributeString("DataBits", DataBits.ToString());
			writer.WriteAttributeString("StopBits", StopBits.ToString());
			writer.WriteAttributeString("Parity", Parity.ToString());
		}

		public bool CheckSettings()
		{
			// DataBits of 0 passes this check, and SerialPort decides whether it is usable.
			return !string.IsNullOrEmpty(PortName) && BaudRate > 0 && DataBits >= 0;
		}

		#region IHardwareSettings Members

		public ProtocolPhysicalLayer HardwareType 
		{ 
			get { return ProtocolPhysicalLayer.ComPort; } 
		}

		#endregion
	}
}
