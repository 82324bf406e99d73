/*
 * ASTM driver settings: the sender id, receiver id and access password used for header checks and
 * outgoing headers, the selected encoding, and physical-layer settings chosen by HardwareType.
 * Setting HardwareType replaces HardwareSettings with fresh settings from the physical-layer
 * factory. ReadXml relies on that before the hardware settings read their own XML. CheckSettings
 * decides whether the configuration is usable.
 */
using System.Collections.Generic;
using AstmLib;
using AstmLibDefines;
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;
using System.Xml;
using System.Xml.Serialization;

namespace ASTMLib
{
    public class AstmSettings : DriverSettingsBase, IAstmSettings
    {
        #region fields

        private bool _isMoreThenOnePhysicalLayer;
        private ProtocolPhysicalLayer _hardwareType;

        #endregion

        #region Constructor(s)

        public AstmSettings()
            : this(PhysicalLayerHelper.Factory)
        {
        }

        public AstmSettings(ProtocolPhysicalLayerFactory physicalLayerFactory)
            : base(physicalLayerFactory)
        {
        }

        #endregion

        #region Properties

        public bool IsMoreThenOnePhysicalLayer
        {
            get
            {
                return _isMoreThenOnePhysicalLayer;
            }
            set
            {
                _isMoreThenOnePhysicalLayer = value;
                raisePropertyChanged("IsMoreThenOnePhysicalLayer");
            }
        }

        public IEnumerable<ProtocolPhysicalLayer> PhysicalLayers
        {
            get;
            set;
        }

        public ProtocolPhysicalLayer HardwareType
        {
            get
            {
                return _hardwareType;
            }
            set
            {
                // New settings are created only when the type changes or none exist yet, so
                // assigning the same type again keeps the current HardwareSettings. The change
                // notification names HardwareSettings, not HardwareType.
                if ((this._hardwareType != value) || (this.HardwareSettings == null))
                {
                    this._hardwareType = value;
                    this.HardwareSettings = _physicalLayerFactory.CreateSettings(this._hardwareType);
                    raisePropertyChanged("HardwareSettings");
                }
            }
        }

        public string SenderId
        {
            get;
            set;
        }

        public string ReceiverId
        {
            get;
            set;
        }

        public string AccessPassword
        {
            get;
            set;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Reads the id, password and encoding attributes from the current element, then moves to
        /// the HardwareSettings child element. Assigning HardwareType there creates the settings
        /// object that reads the rest. A missing HardwareType attribute makes Enum.Parse throw.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            SenderId = reader.GetAttribute("SenderId");
            ReceiverId = reader.GetAttribute("ReceiverId");
            AccessPassword = reader.GetAttribute("AccessPassword");
            SelectedEncoding = reader.GetAttribute("Encoding");
            reader.ReadToDescendant("HardwareSettings");
            HardwareType = (ProtocolPhysicalLayer)System.Enum.Parse(typeof(ProtocolPhysicalLayer), reader.GetAttribute("HardwareType"));
            if (this.HardwareSettings != null)
                ((IXmlSerializable)this.HardwareSettings).ReadXml(reader);
        }

        /// <summary>
        /// Writes the layout that ReadXml reads back; HardwareSettings must not be null here.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("SenderId", SenderId);
            writer.WriteAttributeString("ReceiverId", ReceiverId);
            writer.WriteAttributeString("AccessPassword", AccessPassword);
            writer.WriteAttributeString("Encoding", SelectedEncoding);
            writer.WriteStartElement("HardwareSettings");
            writer.WriteAttributeString("HardwareType", this.HardwareType.ToString());
            ((IXmlSerializable)this.HardwareSettings).WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Both ids must be non-empty, and the hardware settings must exist and pass their own
        /// check; the access password may be empty.
        /// </summary>
        public override bool CheckSettings()
        {
            return !string.IsNullOrEmpty(SenderId) && !string.IsNullOrEmpty(ReceiverId) && HardwareSettings != null && HardwareSettings.CheckSettings();
        }
    }
}
