/*
 * Document kinds from Passport (0) to Other (6), converted by DocumentTypeEnumConverter.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Enums
{
	[TypeConverter(typeof(DocumentTypeEnumConverter))]
	public enum DocumentType
	{
		Passport,
		BirthCertificate,
		InternationalPassport,
		DriverLicense,
		MilitaryCard, // военный билет
		Temporal,
		Other
	}
}
