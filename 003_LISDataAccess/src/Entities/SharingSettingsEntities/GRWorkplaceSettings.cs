/*
 * Holds the research group and research id lists for a workplace, and reads or writes them as two
 * consecutive XML lists, groups first, with serializers created on first use.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class GRWorkplaceSettings : SomeWorkplaceSettings, IWorkplaceFilterSettings
  {
    /// <summary>
    /// Группы исследований для фильтрации
    /// </summary>
    public List<long?> FilterByResearchGroups { get; set; }
    /// <summary>
    /// Исследования для фильтрации
    /// </summary>
    public List<long> FilterByResearches { get; set; }
    protected XmlSerializer longList;
    protected XmlSerializer longNList;

    public GRWorkplaceSettings()
    {
      FilterByResearches = new List<long>();
      FilterByResearchGroups = new List<long?>();
    }

    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Both serializers are created together under one null check on longList. Subclasses override
    /// this, call the base, and add their own serializers.
    /// </summary>
    protected virtual void initser()
    {
      if (longList == null)
      {
        longList = new XmlSerializer(typeof(List<long>));
        longNList = new XmlSerializer(typeof(List<long?>));
      }
    }

    public virtual void ReadXml(XmlReader reader)
    {
      initser();
      // The read order must match WriteXml: the nullable group list first, then the research list.
      FilterByResearchGroups = (List<long?>)longNList.Deserialize(reader);
      FilterByResearches = (List<long>)longList.Deserialize(reader);
    }

    public virtual void WriteXml(XmlWriter writer)
    {
      initser();
      longNList.Serialize(writer, FilterByResearchGroups);
      longList.Serialize(writer, FilterByResearches);
    }
  }
}
