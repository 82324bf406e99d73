/*
 * PID field keys. RSPMessage.CreatePatientMessage fills PatientInternalID, PatientName,
 * DateofBirth and Sex. The thirty members take implicit values 0 to 29 in declaration order, so
 * SetId is 0 and PatientDeathIndicator is 29.
 */
namespace HL7Lib.Segments
{
    public enum PID
    {
        SetId,
        PatientExternalID,
        PatientInternalID,
        AlternatePatientID,
        PatientName,
        MotherMaidenName,
        DateofBirth,
        Sex,
        PatientAlias,
        Race,
        PatientAddress,
        CountyCode,
        HomePhoneNumber,
        BusinessPhoneNumber,
        PatientLanguage,
        MaritalStatus,
        Religion,
        PatientAccountNumber,
        PatientSSNNumber,
        PatientDriversLicense,
        MotherIdentifier,
        EthnicGroup,
        BirthPlace,
        MultipleBirthIndicator,
        BirthOrder,
        Citizenship,
        VeteranMilitaryStatus,
        Nationality,
        PatientDeathDateTime,
        PatientDeathIndicator
    }
}
