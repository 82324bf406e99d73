/*
 * Shapes for a device list grouped by driver; JSON keys match the property names because no
 * attributes rename them.
 */
namespace DataAccessWeb.Rest.Classes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class DeviceObj
    {
        public long IDDriver { get; set; }
        public string DriverSystemName { get; set; }
        public string SystemName { get; set; }
        public string Name { get; set; }
        public long ID { get; set; }
    }

    public class DriverDeviceObject
    {
        /// <summary>
        /// Having no access modifier makes it private, so Json.NET skips it and only Devices is
        /// read or written.
        /// </summary>
        string DriverSystemName { get; set; }
        public DeviceObj[] Devices { get; set; }
    }
}
