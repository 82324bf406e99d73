using System.Collections.Generic;
using System.Xml.Serialization;

namespace DriversBase
{
    /// <summary>
    /// Test defines by device driver
    /// </summary>
    public class DeviceDriverTest
    {
        public long Id { get; set; }
        /// <summary>
        /// "Name of driver test"
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// '_TDC'
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Typed as object, so XmlSerializer can only write it when its runtime type is known to
        /// the serializer; otherwise Save throws.
        /// </summary>
        public object TestSettings { get; set; }
    }

    /// <summary>
    /// Measure unit defined by device driver
    /// </summary>
    public class DeviceDriverMU
    {
        public string Name { get; set; }

        /// <summary>
        /// '_TDC'
        /// </summary>
        public string Code { get; set; }
    }

    /// <summary>
    /// Measure unit enum value defined by device driver
    /// </summary>
    public class DeviceDriverEnumValue
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// Test defines by device driver
    /// </summary>
    public class DriverTestsConfiguration
    {
        /// <summary>
        /// Initialized so an empty configuration serializes with empty lists; the setter can still
        /// assign null.
        /// </summary>
        private List<DeviceDriverTest> tests = new List<DeviceDriverTest>();

        /// <summary>
        /// Gets and sets list of test
        /// </summary>
        [XmlArrayAttribute("Tests"),
        XmlArrayItemAttribute("DeviceDriverTest", typeof (DeviceDriverTest))]
        public List<DeviceDriverTest> Tests
        {
            get { return tests; }
            set { tests = value; }
        }

        private List<DeviceDriverMU> measureUnits = new List<DeviceDriverMU>();

        /// <summary>
        /// Gets and sets list of test
        /// </summary>
        [XmlArrayAttribute("MeasureUnits"),
        XmlArrayItemAttribute("DeviceDriverMU", typeof(DeviceDriverMU))]
        public List<DeviceDriverMU> MeasureUnits
        {
            get { return measureUnits; }
            set { measureUnits = value; }
        }

        private List<DeviceDriverEnumValue> enumValues = new List<DeviceDriverEnumValue>();

        /// <summary>
        /// Gets and sets list of test
        /// </summary>
        [XmlArrayAttribute("EnumValues"),
        XmlArrayItemAttribute("DeviceDriverEnumValue", typeof(DeviceDriverEnumValue))]
        public List<DeviceDriverEnumValue> EnumValues
        {
            get { return enumValues; }
            set { enumValues = value; }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file. The whole object graph, including every
        /// test's TestSettings, must be serializable.
        /// </summary>
        public void Save(string fileName)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DriverTestsConfiguration));
                ser.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Throws if the file is missing. Returns null if the root deserializes to some other type;
        /// malformed XML throws InvalidOperationException.
        /// </summary>
        public static DriverTestsConfiguration Load(string fileName)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DriverTestsConfiguration));
                return ser.Deserialize(fs) as DriverTestsConfiguration;
            }
        }
    }
}
