/*
 * Wraps HL7Settings so the driver framework can persist it as XML, with every IXmlSerializable
 * call passed straight to the wrapped instance. The parameterless constructor, used by
 * CreateDefaultSettings, builds it with PhysicalLayerHelper.Factory.
 */
using HL7Lib;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using DriverUtils;
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;

namespace HL7Driver
{
  public class HL7DriverSettings : IXmlSerializable, IDriverSettings<HL7Settings>
  {
    private readonly HL7Settings _hostDriverSettings;

    public HL7Settings HostDriverSettings => _hostDriverSettings;

    public HL7DriverSettings(ProtocolPhysicalLayerFactory physicalLayerFactory)
    {
     // The wrapped settings are created once and held readonly, so ReadXml fills this same
     // instance instead of replacing it.
     _hostDriverSettings = new HL7Settings(physicalLayerFactory);
    }

    public HL7DriverSettings() : this(PhysicalLayerHelper.Factory)
    {
    }

    public XmlSchema GetSchema()
    {
      return _hostDriverSettings.GetSchema();
    }

    public void ReadXml(XmlReader reader)
    {
      _hostDriverSettings.ReadXml(reader);
    }

    public void WriteXml(XmlWriter writer)
    {
      _hostDriverSettings.WriteXml(writer);
    }
  }
}
