/*
 * Stores driver settings that wrap the host ASTM connection settings, a flag, and a custom ASTM
 * field mapping, all written through custom XML serialization. The host settings are fixed when
 * the object is constructed and cannot be replaced. ReadXml must read parts in the same order that
 * WriteXml writes them: attribute, host settings, then the customization.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ASTMLib;
using DriverUtils;
using DriverUtils.PhysicalLayer;
using Utilities.XmlParsing;

namespace AstmDriver
{
    public class AstmDriverSettings : IXmlSerializable, IDriverSettings<AstmSettings>
    {
        readonly AstmSettings _hostDriverSettings;

        public AstmSettings HostDriverSettings
        {
            get { return _hostDriverSettings; }
        }

        public AstmDriverSettings()
            : this(new AstmSettings(PhysicalLayerHelper.Factory))
        {
        }

        AstmFieldsCustomization _astmFieldsCustomization = new AstmFieldsCustomization();


        /// <summary>
        /// The default constructor passes new host settings here, so HostDriverSettings is non-null
        /// in that case.
        /// </summary>
        public AstmDriverSettings(AstmSettings hostDriverSettings)
        {
            _hostDriverSettings = hostDriverSettings;
        }

        [XmlAttribute]
        public bool IsCustomAstmFields { get; set; }

        public AstmFieldsCustomization AstmFieldsCustomization
        {
            get { return _astmFieldsCustomization; }
            set { _astmFieldsCustomization = value; }
        }

        public XmlSchema GetSchema()
        {
            return _hostDriverSettings.GetSchema();
        }

        /// <summary>
        /// Reads the customization only when the flag is set, so a stored mapping is ignored while
        /// the flag is false.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            IsCustomAstmFields = XmlShugar.ReadBoolAttribute(reader, "IsCustomAstmFields", false);
            _hostDriverSettings.ReadXml(reader);
            if(IsCustomAstmFields)
            {
                _astmFieldsCustomization.ReadXml(reader);
            }
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("IsCustomAstmFields", IsCustomAstmFields.ToString());
            _hostDriverSettings.WriteXml(writer);
            _astmFieldsCustomization.WriteXml(writer);
        }
    }
}
