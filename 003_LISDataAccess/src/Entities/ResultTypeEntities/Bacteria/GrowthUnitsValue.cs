/*
 * One growth reading: a timestamp and a whole-number growth value, both serialized as XML
 * attributes, with the public parameterless constructor that XmlSerializer needs.
 */
using LISDataAccess.Enums;
using System;
using System.Xml.Serialization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    public class GrowthUnitsValue
    {
        [XmlAttribute]
        public System.DateTime ValueTime { get; set; }
        [XmlAttribute]
        public long GrowthValue { get; set; }

        public GrowthUnitsValue()
        {
        }
    }
}
