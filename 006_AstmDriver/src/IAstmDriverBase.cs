/*
 * Sets out an ASTM device driver with the same five field selections as the customization class
 * and with typed settings; the covariant parameter lets a driver with derived settings be used as
 * one with the base type.
 */
using AstmLib.Records;

using DriversBase;

namespace AstmDriver
{
	public interface IAstmDriverBase<out TAstmDriverSettings> : IDeviceDriver where TAstmDriverSettings : AstmDriverSettings
	{
		AstmPatientRecordFields PatientIDField { get; set; }
		AstmPatientRecordFields AdditionalPatientDataField { get; set; }
		AstmOrderRecordFields BiomaterialIDField { get; set; }
		AstmOrderRecordFields SpecimenIDField { get; set; }
		AstmOrderRecordFields AdditionalOrderDataField { get; set; }

		TAstmDriverSettings DriverSettings { get; }
	}
}
