/*
 * Common driver settings: the text encoding chosen by name, the hardware settings object, and XML
 * storage of both. GetHardwareLevel turns the hardware settings into a ready level, through the
 * factory when one is set and otherwise by initializing the level a subclass assigned.
 */
using DriverUtils.PhysicalLayer;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DriverUtils.PresentationLayer
{
	public abstract class DriverSettingsBase : DriverSettings, INotifyPropertyChanged, IXmlSerializable
	{
		protected ProtocolPhysicalLayerFactory _physicalLayerFactory;
		protected IHardwareLevel HardwareLevel;

		protected DriverSettingsBase() : this(PhysicalLayerHelper.Factory)
		{}

		protected DriverSettingsBase(ProtocolPhysicalLayerFactory physicalLayerFactory)
		{
			_physicalLayerFactory = physicalLayerFactory;
		}

		public abstract bool CheckSettings();

		/// <summary>
		/// Создает экземпляр соответствующего уровня железа на основании параметров железа и текущих настроек
		/// </summary>
		/// <returns>Объект, поддерживающий интерфейс IHardwareLevel</returns>
		public virtual IHardwareLevel GetHardwareLevel()
		{
			// The default constructor passes PhysicalLayerHelper.Factory, so this path normally
			// applies and creates a new level on each call. The stored HardwareLevel is used only
			// when the factory is null.
			if (_physicalLayerFactory != null)
				return _physicalLayerFactory.GetHardwareLevel(HardwareSettings);

			if (HardwareLevel != null)
			{
				HardwareLevel.Initialize(HardwareSettings);
				return HardwareLevel;
			}

			return null;
		}

		private IEnumerable<string> _encodingList;
		public IHardwareSettings HardwareSettings { get; set; }

		public IEnumerable<string> EncodingList
		{
			get
			{
				// Built on first read and kept, so later reads return the same array.
				return _encodingList ?? (_encodingList = Encoding.GetEncodings().Select(o => o.Name).ToArray());
			}
		}

		private string _selectedEncoding;

		public string SelectedEncoding
		{
			get { return _selectedEncoding; }
			set
			{
				if (_selectedEncoding != value)
				{
					_selectedEncoding = value;
					// A null or empty name selects ASCII; a name the platform doesn't know makes
					// Encoding.GetEncoding throw ArgumentException.
					Encoding = string.IsNullOrEmpty(_selectedEncoding)
						? Encoding.ASCII
						: Encoding.GetEncoding(_selectedEncoding);
				}
			}
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void raisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion INotifyPropertyChanged Members

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		public virtual void ReadXml(XmlReader reader)
		{
			SelectedEncoding = reader.GetAttribute(@"Encoding");
			// HardwareSettings must already be set, as the subclass constructors do; otherwise the
			// nested element is not read.
			reader.ReadToDescendant(@"HardwareSettings");
			if (HardwareSettings != null)
				HardwareSettings.ReadXml(reader);
		}

		public virtual void WriteXml(XmlWriter writer)
		{
			// The attribute is written before the child element because XmlWriter accepts
			// attributes only ahead of element content.
			writer.WriteAttributeString(@"Encoding", SelectedEncoding);
			writer.WriteStartElement(@"HardwareSettings");
			HardwareSettings.WriteXml(writer);
			writer.WriteEndElement();
		}

		#endregion IXmlSerializable Members
	}
}
