/*
 * TCP/IP settings with defaults of localhost, port 65234 and client mode. Only Mode raises
 * PropertyChanged, and Host and Port change silently. ReadXml sets Mode first and needs the Mode
 * and Port attributes.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CommonLib;

namespace DriverUtils.PhysicalLayer.TcpIP
{
	public enum TcpIpMode
	{
		Server, Client
	}

	public class TcpIpHardwareSettings : IHardwareSettings, INotifyPropertyChanged
	{
		public TcpIpHardwareSettings()
		{
			Host = "localhost";
			Port = 65234;
			Mode = TcpIpMode.Client;

		}
		public string Host { get; set; }
		public int Port { get; set; }
		private TcpIpMode _mode;
		public TcpIpMode Mode
		{
			get { return _mode; }
			set { _mode = value; raisePropertyChanged("Mode"); }
		}

		#region IXmlSerializable Implementation
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			Mode = (TcpIpMode)Enum.Parse(typeof(TcpIpMode), reader.GetAttribute("Mode"));
			Host = reader.GetAttribute("Host");
			Port = Int32.Parse(reader.GetAttribute("Port"));
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("Mode", Mode.ToString());
			writer.WriteAttributeString("Host", Host);
			writer.WriteAttributeString("Port", Port.ToString());
		}
		#endregion
		public bool CheckSettings()
		{
            // Host is required only in client mode, and the port must be between 1 and 65534. For
            // example, Server with no host on port 80 passes, while port 65535 fails.
            return (Mode != TcpIpMode.Client || !string.IsNullOrEmpty(Host)) && (Port > 0 && Port < 65535);
		}

		#region IHardwareSettings Members

		public ProtocolPhysicalLayer HardwareType
		{
			get { return ProtocolPhysicalLayer.TcpIp; }
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Reads PropertyChanged once per call, so with no subscribers the event is skipped.
		/// </summary>
		private void raisePropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}

}
