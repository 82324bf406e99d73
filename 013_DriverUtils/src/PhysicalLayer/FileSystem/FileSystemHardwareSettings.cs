/*
 * Settings for the folder transport, held as XML attributes. If DeleteAfterRead or
 * ReadPeriodInSeconds is missing or empty, the property keeps its default of false or 0, and 0
 * turns polling off. The mask, when set, is a composite format string that receives the current
 * time as argument 0.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace DriverUtils.PhysicalLayer.FileSystem
{
    public class FileSystemHardwareSettings : IHardwareSettings
    {
        public string File2WriteNameMask { get; set; }
        public bool DeleteAfterRead { get; set; }
        public string Folder2Read { get; set; }
        public string Folder2Write { get; set; }
        public int ReadPeriodInSeconds { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            Folder2Write = reader.GetAttribute("Folder2Write");
            Folder2Read = reader.GetAttribute("Folder2Read");
            var tmpString = reader.GetAttribute("DeleteAfterRead");

            if (!string.IsNullOrEmpty(tmpString))
                DeleteAfterRead = bool.Parse(tmpString);

            tmpString = reader.GetAttribute("ReadPeriodInSeconds");
            if (!string.IsNullOrEmpty(tmpString))
                ReadPeriodInSeconds = Int32.Parse(tmpString);

            File2WriteNameMask = reader.GetAttribute("File2WriteNameMask");
        }
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Folder2Write", Folder2Write);
            writer.WriteAttributeString("Folder2Read", Folder2Read);
            // Writes "True" or "False", which bool.Parse reads back.
            writer.WriteAttributeString("DeleteAfterRead", DeleteAfterRead.ToString());
            writer.WriteAttributeString("ReadPeriodInSeconds", ReadPeriodInSeconds.ToString());
            writer.WriteAttributeString("File2WriteNameMask", File2WriteNameMask);
        }

        public bool CheckSettings()
        {
            // Both folders must be set, even though a level with a period of 0 only writes.
            return !(string.IsNullOrEmpty(Folder2Write) || string.IsNullOrEmpty(Folder2Read));
        }

        #region IHardwareSettings Members

        public ProtocolPhysicalLayer HardwareType
        {
            get { return ProtocolPhysicalLayer.FileSystem; }
        }
        #endregion

        }
}
