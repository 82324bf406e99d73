/*
 * Comment text tied to an optional sample id and an optional object id, serialized as XML elements
 * named after the properties.
 */
using System.Xml.Serialization;

namespace LISDataAccess.Entities.SanbacEntities
{
    public class SanbacObjectComment
    {
        [XmlElement(ElementName = "IdSample")]
        public long? IdSample { get; set; }

        [XmlElement(ElementName = "IdSanbacObject")]
        public long? IdSanbacObject { get; set; }

        [XmlElement(ElementName = "Text")]
        public string Text { get; set; }
    }
}
