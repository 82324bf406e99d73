/*
 * One test card given as a name and a code, serialized as Name and Code XML elements.
 */
using System.Xml.Serialization;

namespace LISDataAccess.Entities.DirectiveLineDeviceEntities
{
    public class DirectiveLineDeviceTestCardData
    {
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }
    }
}
