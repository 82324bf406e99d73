/*
 * XML root TestCardSettings that holds the test card list, serialized as a TestCards element with
 * TestCard children.
 */
using System.Xml.Serialization;

namespace LISDataAccess.Entities.DirectiveLineDeviceEntities
{
    [XmlRoot(ElementName = "TestCardSettings")]
    public class DirectiveLineDeviceTestCardSettings
    {
        [XmlArray(ElementName = "TestCards")]
        [XmlArrayItem(ElementName = "TestCard")]
        public DirectiveLineDeviceTestCardData[] TestCards { get; set; }
    }
}
