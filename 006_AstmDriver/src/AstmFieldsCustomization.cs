/*
 * Records which ASTM patient-record and order-record fields supply the patient ID, biomaterial ID,
 * specimen ID and extra patient and order data, and stores these choices as attributes of a
 * FieldsCustomization XML element. WriteXml writes each choice as its enum name, and ReadXml reads
 * each one back, passing a default value for every attribute.
 */
using AstmLib.Records;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Utilities.XmlParsing;

namespace AstmDriver
{
	public class AstmFieldsCustomization : IXmlSerializable
	{
		[XmlAttribute] public AstmPatientRecordFields PatientIDField { get; set; }
		[XmlAttribute] public AstmOrderRecordFields BiomaterialIDField { get; set; }
		[XmlAttribute] public AstmOrderRecordFields SpecimenIDField { get; set; }
		[XmlAttribute] public AstmPatientRecordFields AdditionalPatientDataField { get; set; }
		[XmlAttribute] public AstmOrderRecordFields AdditionalOrderDataField { get; set; }

		public XmlSchema GetSchema()
		{
			// No schema is offered; null is the usual return for IXmlSerializable.
			return null;
		}
		
		public void ReadXml(XmlReader reader)
		{
			// Moves forward to the next FieldsCustomization element; if none follows, every
			// property keeps its current value.
			if (reader.ReadToFollowing("FieldsCustomization"))
			{
				// Captured before ReadStartElement moves past the tag; a self-closing element has
				// no end tag, so ReadEndElement must be skipped then.
				bool isEmpty = reader.IsEmptyElement;

				PatientIDField = reader.ReadEnumAttribute<AstmPatientRecordFields>("PatientIDField",
					AstmPatientRecordFields.PatientID);

				BiomaterialIDField = reader.ReadEnumAttribute<AstmOrderRecordFields>("BiomaterialIDField",
					AstmOrderRecordFields.SpecimenId);

				SpecimenIDField = reader.ReadEnumAttribute<AstmOrderRecordFields>("SpecimenIDField",
					AstmOrderRecordFields.SpecimenId);

				AdditionalPatientDataField = reader.ReadEnumAttribute<AstmPatientRecordFields>("AdditionalPatientDataField",
					AstmPatientRecordFields.LaboratoryAssignedPatientID);

				AdditionalOrderDataField = reader.ReadEnumAttribute<AstmOrderRecordFields>("AdditionalOrderDataField",
					AstmOrderRecordFields.UniversalTestId);

				// Attributes are read only while the reader sits on the start tag, so this step
				// must come after them.
				reader.ReadStartElement("FieldsCustomization");
				if (!isEmpty)
					reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Written as a child element, matching the ReadToFollowing search in ReadXml.
			writer.WriteStartElement("FieldsCustomization");

			// Each value is written as its enum name, e.g. SpecimenId gives
			// BiomaterialIDField="SpecimenId".
			writer.WriteAttributeString("PatientIDField", PatientIDField.ToString());
			writer.WriteAttributeString("BiomaterialIDField", BiomaterialIDField.ToString());
			writer.WriteAttributeString("SpecimenIDField", SpecimenIDField.ToString());
			writer.WriteAttributeString("AdditionalPatientDataField", AdditionalPatientDataField.ToString());
			writer.WriteAttributeString("AdditionalOrderDataField", AdditionalOrderDataField.ToString());

			writer.WriteEndElement();
		}
	}
}
