/*
 * Maps directive data to XML: a SanbacData root holding a Comments element with one Comment item
 * per object comment.
 */
using System.Xml.Serialization;

namespace LISDataAccess.Entities.SanbacEntities
{
    [XmlRoot(ElementName = "SanbacData")]
    public class SanbacDirectiveData
    {
        [XmlArray(ElementName = nameof(Comments))]
        [XmlArrayItem(ElementName = "Comment")]
        public SanbacObjectComment[] Comments { get; set; }
    }
}
