/*
 * Holds the rack control texts for a method and rebuilds them from XML with XmlSerializer.
 * Deserialize returns null for a null or empty string instead of parsing it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace LISDataAccess.Entities.MethodEntities
{
    [XmlRoot]
    public class ControlsInRack
    {
        [XmlArray]
        [XmlArrayItem()]
        public RackControlData[] Data
        {
            get;
            set;
        }

        public static ControlsInRack Deserialize(string xml)
        {
            // Malformed XML is not caught here, so XmlSerializer throws InvalidOperationException
            // rather than this method returning null.
            if (xml != null && !String.IsNullOrEmpty(xml))
            {
                var mySerializer = new XmlSerializer(typeof(ControlsInRack));
                return (ControlsInRack)mySerializer.Deserialize(new StringReader(xml));
            }
            return null;
        }

        public class RackControlData
        {
            public string ControlText
            {
                get;set;
            }
        }
    }
}
