/*
 * Stores one driver's registration for XML persistence: its DLL and system name as attributes and
 * its devices as a list, with the live registration object excluded. CreateNewDevice reads its
 * defaults from DriverRegistration, so that property must be set first or the call throws.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using DriversBase;

namespace DriversManager
{
    /// <summary>
    /// Información almacenada del registro del manejo de un driver
    /// </summary>
    public class DriverRegistrationData
    {
        [XmlIgnore]
        public IDeviceDriverRegistration DriverRegistration { get; set; }
        [XmlAttribute]
        public string DriverDll { get; set; }
        [XmlAttribute]
        public string SystemName { get; set; }        
        public List<DeviceData> Devices { get; set; }
        
        public DriverRegistrationData ()
        {
            Devices = new List<DeviceData>();
        }
        
        // Metodo para crear un dispositivo
        public DeviceData CreateNewDevice()
        {
            // The GUID gives each device a unique system name. The device is returned but not
            // added to Devices.
            DeviceData deviceData = new DeviceData()
            {
                Name = DriverRegistration.DefaultName,
                Settings = DriverRegistration.CreateDefaultSettings(),
                SystemName = Guid.NewGuid().ToString(),
                WorkMode = DriverRegistration.DefaultWorkMode,
                ParentDriverRegistration = this
            };

            return deviceData;
        }
    }
}
