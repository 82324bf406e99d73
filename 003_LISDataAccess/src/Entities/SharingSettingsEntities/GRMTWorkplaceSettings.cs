/*
 * Extends the group and research settings with a method id list and per-method test filters, and
 * writes both to the XML after the base lists, reading them back in the same order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Serialization;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class GRMTWorkplaceSettings : GRWorkplaceSettings
  {
    protected XmlSerializer testsList;
    public List<long> FilterByMethods { get; set; }
    public ObservableCollection<TestFilter> FilterByTests { get; set; }

    public GRMTWorkplaceSettings()
    {
      FilterByMethods = new List<long>();
      FilterByTests = new ObservableCollection<TestFilter>();
    }

    protected override void initser()
    {
      base.initser();
      if (testsList == null)
        testsList = new XmlSerializer(typeof(ObservableCollection<TestFilter>));
    }

    public override void ReadXml(XmlReader reader)
    {
      base.ReadXml(reader);
      // No initser call is needed here: base.ReadXml runs the overridden initser, which creates
      // testsList before it is used.
      FilterByMethods = (List<long>) longList.Deserialize(reader);
      FilterByTests = (ObservableCollection<TestFilter>) testsList.Deserialize(reader);
    }

    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);
      longList.Serialize(writer, FilterByMethods);
      testsList.Serialize(writer, FilterByTests);
    }
  }
}
