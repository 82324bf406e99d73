/*
 * Pairs a method id with the test ids chosen for it, and reads or writes itself as an IdMethod
 * attribute followed by a nested list of longs.
 */
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class TestFilter
  {
    public long IdMethod { get; set; }
    public ObservableCollection<long> TestIds { get; set; }

    /// <summary>
    /// Leaves TestIds null; only the other constructor starts it as an empty collection.
    /// </summary>
    public TestFilter()
    {
    }

    public TestFilter(long idMethod)
    {
      IdMethod = idMethod;
      TestIds = new ObservableCollection<long>();
    }

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      // Parse throws if the attribute is absent or is not a number.
      IdMethod =long.Parse( reader.GetAttribute("IdMethod"));
      XmlSerializer ser = new XmlSerializer(typeof(ObservableCollection<long>));
      TestIds = (ObservableCollection<long>) ser.Deserialize(reader);
    }

    public void WriteXml(XmlWriter writer)

    {
      writer.WriteAttributeString("IdMethod",IdMethod.ToString() );
      XmlSerializer ser = new XmlSerializer(typeof(ObservableCollection<long>));
       ser.Serialize(writer, TestIds);
    }
  }
}
