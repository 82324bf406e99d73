/*
 * XML-serialized device settings with root DeviceSettings. They hold a manual sending flag and a
 * rack code pool written as RackCodePool with Code children.
 */
using System.Xml.Serialization;

namespace LISDataAccess.Entities.DeviceEntities
{
    [XmlRoot(ElementName = "DeviceSettings")]
    public class DeviceSettings
    {
        [XmlElement(ElementName = "ManualSendingSampleToDevice")]
        public bool ManualSendingSampleToDevice { get; set; }

        [XmlArray(ElementName = "RackCodePool")]
        [XmlArrayItem(ElementName = "Code")]
        public string[] RackCodePool { get; set; }
    }
}
