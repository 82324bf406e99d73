/*
 * Holds a driver's descriptive configuration, deserialized with XmlSerializer from an
 * "AstmConfig.xml" resource embedded in the driver's assembly. It holds the display name, tests,
 * measure units, enum values, editing flags, work modes and the default ASTM fields that map
 * patient and order data. The registration class loads it once and exposes its values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using AstmLib.Records;
using DriversBase;
using DriverUtils.PhysicalLayer;

namespace AstmDriver
{
    [Serializable]
    public class AstmDriverConfig
    {
        /// <summary>
        /// Looks the resource up by name under the given type's namespace and returns null when it
        /// is missing, so callers receive no configuration at all.
        /// </summary>
        public static AstmDriverConfig Initialize(Type type)
        {
            Stream stream =
                type.Assembly.GetManifestResourceStream(type, "AstmConfig.xml");
            if (stream != null)
            {
                var serializer = new XmlSerializer(typeof(AstmDriverConfig));
                return (AstmDriverConfig)serializer.Deserialize(stream);
            }
            return null;
        }

        /// <summary>
        /// These defaults are used when the XML attribute is absent, because the serializer only
        /// overwrites properties it finds.
        /// </summary>
        AstmPatientRecordFields _patientID = AstmPatientRecordFields.PracticeAssignedPatientID;
        AstmOrderRecordFields _biomaterialID = AstmOrderRecordFields.SpecimenDescriptor;
        
        AstmPatientRecordFields _additionalPatientDataField = AstmPatientRecordFields.LaboratoryAssignedPatientID;
        AstmOrderRecordFields _additionalOrderDataField = AstmOrderRecordFields.ReportTypes;

        [XmlAttribute]
        public AstmPatientRecordFields PatientIDField
        {
            get { return _patientID; }
            set { _patientID = value; }
        }

        [XmlAttribute]
        public AstmOrderRecordFields BiomaterialIDField
        {
            get { return _biomaterialID; }
            set { _biomaterialID = value; }
        }

        /// <summary>
        /// Has no initializer, so it holds the enum's default value unless the XML sets it.
        /// </summary>
        AstmOrderRecordFields _specimenIDField;

        [XmlAttribute]
        public AstmOrderRecordFields SpecimenIDField
        {
            get { return _specimenIDField; }
            set { _specimenIDField = value; }
        }

        [XmlAttribute]
        public AstmPatientRecordFields AdditionalPatientDataField
        {
            get { return _additionalPatientDataField; }
            set { _additionalPatientDataField = value; }
        }

        [XmlAttribute]
        public AstmOrderRecordFields AdditionalOrderDataField
        {
            get { return _additionalOrderDataField; }
            set { _additionalOrderDataField = value; }
        }

        /// <summary>
        /// Nullable so that DefaultWorkMode can tell an unset mode apart from a set one.
        /// </summary>
        private DeviceWorkMode? defaultWorkMode;


        public string Name { get; set; }

        public List<DeviceDriverTest> Tests { get; set; }

        public List<DeviceDriverMU> MeasureUnits { get; set; }

        public List<DeviceDriverEnumValue> EnumerableValues { get; set; }

        public bool CanAddTests { get; set; }

        public bool CanAddMU { get; set; }

        public bool CanAddEnum { get; set; }

        public List<DeviceWorkMode> AvailableWorkingModes { get; set; }

        /// <summary>
        /// Reports OnlySendResults until a value is set, so an omitted element still yields a usable mode.
        /// </summary>
        public DeviceWorkMode DefaultWorkMode
        {
            get { return defaultWorkMode ?? DeviceWorkMode.OnlySendResults; }
            set { defaultWorkMode = value; }
        }

        public bool Translit
        {
            get;
            set;
        }

        public bool ExcludeComputationalTestMembersFromOrder { get; set; }

        /// <summary>
        /// Deserialized with the rest, though ApplyOptions in the registration sets the settings'
        /// physical layers from its own fixed list.
        /// </summary>
        public ObservableCollection<ProtocolPhysicalLayer> AvailablePhysicalLayers { get; set; }
    }
}
