/*
 * Holds the A25 driver settings on top of file-based hardware settings and presets the folder,
 * polling and file-name values before the base reads its XML.
 */
using System;
using System.Xml;
using DriverUtils.PresentationLayer;
using DriverUtils.PhysicalLayer.FileSystem;

namespace A25
{
    [Serializable]
    public class A25DriverSettings : FileHardwareDriverSettingsBase
    {
        public int DeviceID { get; set; }

        public override void ReadXml(XmlReader reader)
        {
            // HardwareSettings must be a FileSystemHardwareSettings for this cast to succeed.
            // Files are polled every 10 seconds and kept after reading.
            var hardwareSettings = (FileSystemHardwareSettings)HardwareSettings;
            hardwareSettings.DeleteAfterRead = false;
            hardwareSettings.Folder2Read = "c://jj//Temp//In";
            hardwareSettings.Folder2Write = "c://jj/Temp//Out";
            hardwareSettings.ReadPeriodInSeconds = 10;
            hardwareSettings.File2WriteNameMask = "file.txt";

            base.ReadXml(reader);
        }
    }
}
