using System.ComponentModel;

namespace AstmLib.Records
{
	/// <summary>
	/// Position equals wire index minus one; the sequence number comes before
	/// PracticeAssignedPatientID.
	/// </summary>
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmPatientRecordFields
    {

        //Practice Assigned Patient ID
        PracticeAssignedPatientID = 0,
        //Laboratory Assigned Patient ID
        LaboratoryAssignedPatientID,
        //Patient ID
        PatientID,
        //Patient Name
        PatientName,
        //Mother's Maiden Name
        MothersMaidenName,
        //Birthdate
        BirthDate,
        //Patient Sex
        PatientSex,
        //Patient Race
        PatientRace,
        //Patient Address
        PatientAddress,
        //Reserved Field
        Reserved,
        //Patient Telephone Number
        PatientPhoneNumber,
        //Attending Physician ID
        AttendingPhysicianID,
        //Special Field 1
        SpecialFieldl,
        //Special Field 2
        SpecialField2,
        //Patient Height
        PatientHeight,
        //Patient Weight
        PatientWeight,
        //Patient's Diagnosis
        PatientsDiagnosis,
        //Patient Active Medications
        PatientActiveMedications,
        //Patient's Diet
        PatientsDiet,
        //Practice-Defined Field 1
        PracticeField1,
        //Practice-Defined Field 2
        PracticeField2,
        //Admission/Discharge Dates
        AdmissionAndDischargeDates,
        //Admission Status and Location
        AdmissionStatusLocation,
        //Nature of Alternative Diagnostic Code and Classification
        NatureOfAlternativeDiagnosticCodeAndClassification,
        //Alternative Diagnostic Code and Classification
        AlternativeDiagnosticCodeAndClassification,
        //Patient Religion
        PatientReligion,
        //Marital Status
        MaritalStatus,
        //Isolation Status
        IsolationStatus,
        //Language
        Language,
        //Hospital Service
        HospitalService,
        //Hospital Institution
        HospitalInstitution,
        //Dosage Category
        DosageCategory

    }
}
