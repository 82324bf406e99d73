using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DriversBase
{
    public class DeviceDriverTestResult
    {
        /// <summary>
        /// TDC
        /// </summary>
        public string TestCode { get; set; }

        /// <summary>
        /// "x10^6/mkl"
        /// </summary>
        public string MUCode { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Typed as object, so it holds structured values such as bacteria data alongside the text
        /// Value.
        /// </summary>
        public object ObjectValue { get; set; }

        public bool? BacTest { get; set; }

        /// <summary>
        /// Optional comments
        /// </summary>
        public List<string> Comments { get; set; }

        /// <summary>
        /// Attached files are kept either as bytes in memory or as paths on disk; either list may
        /// be null.
        /// </summary>
        public List<byte[]> FilesInMemory { get; set; }
        public List<string> FilesOnDisk { get; set; }
    }
}

namespace DriversBase.Bacteria
{
    [Serializable]
    public class GrowthUnits
    {
        /// <summary>
        /// Written as an XML attribute in xs:dateTime format.
        /// </summary>
        [XmlAttribute]
        public DateTime ValueTime { get; set; }

        [XmlAttribute]
        public long GrowthValue { get; set; }
    }

    [Serializable]
    public class BacteriaValueData
    {
        [XmlElement("BacteriaPower")]
        public string BacteriaPower { get; set; }
        
        /// <summary>
        /// Bacteria Antibiotics list
        /// </summary>
        [XmlElement("Antibiotic")]
        public List<AntibioticValue> Antibiotics{get;set;}
    }
}

namespace DriversBase
{
    public enum AntibioticReactionPower
    { 
        /// <summary>
        /// Value not set
        /// </summary>
        [XmlEnum("")]    
        Unknown,

        /// <summary>
        /// Susceptible, value OXA, &lt; 0.12
        /// </summary>
        [XmlEnum("S")]    
        S,

        /// <summary>
        /// Intermediate or Resistant at increased exposure, value OXA, 0.12 – 0.25
        /// </summary>
        [XmlEnum("I")]    
        I,

        /// <summary>
        /// Resistant, value OXA, &gt;= 0.5 
        /// </summary>
        [XmlEnum("R")]    
        R
    }
}

namespace DriversBase.Bacteria
{
    public class AntibioticValue
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public AntibioticReactionPower Reaction { get; set; }

        /// <summary>
        /// Kept as a string so values that are not plain numbers survive unchanged.
        /// </summary>
        [XmlAttribute]
        public string MIC { get; set; }
    }
}
