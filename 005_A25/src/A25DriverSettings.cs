using System;
using System.Xml;
using DriverUtils.PresentationLayer;

namespace A25
{
    [Serializable]
    public class A25DriverSettings : FileHardwareDriverSettingsBase
    {
        public int DeviceID { get; set; }

        /// <summary>
        /// Defaults are set before the base reads the XML, so values stored in the XML override
        /// them.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            HardwareSettings.DeleteAfterRead = false;
            HardwareSettings.Folder2Read = "c://jj//Temp//In";
            HardwareSettings.Folder2Write = "c://jj/Temp//Out";
            HardwareSettings.ReadPeriodInSeconds = 10;
            HardwareSettings.File2WriteNameMask = "file.txt";

            base.ReadXml(reader);
        }
    }
}
