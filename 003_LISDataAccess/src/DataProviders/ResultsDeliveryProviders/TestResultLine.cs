/*
 * One flattened row of a printable test result. It combines corporation, directive, directive
 * line, patient, sample and test fields, and each name prefix shows which group a field belongs
 * to. TestResult_Type has a private setter and is filled only through the write-only integer
 * TestResult_Int_Type, which casts the number to ResultType.
 */
using System;
using LISDataAccess.Entities;
using LISDataAccess.Entities.Base;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ResultsDeliveryProviders
{
    public class TestResultLine:BasicEntity
    {
        public string Corporation_Address1 { get; set; }

        public string Corporation_Address2 { get; set; }

        public long Corporation_Id { get; set; }

        public string Corporation_Name { get; set; }

        public string Directive_Barcode { get; set; }

        public DateTime Directive_CreationDate { get; set; }

        public string DirectiveAdditionalData { get; set; }

        public string DirectiveLine_BiomaterialType { get; set; }

        public string DirectiveLine_BiomaterialTypeFullName { get; set; }

        public bool DirectiveLine_CITO { get; set; }

        public long DirectiveLine_CopiesCount { get; set; }

        public long DirectiveLine_Id { get; set; }

        public long DirectiveLine_IdBiomaterialType { get; set; }

        public long DirectiveLine_IdMethod { get; set; }

        public long DirectiveLine_IdResearch { get; set; }

        public long DirectiveLine_IdResearchGroup { get; set; }

        public string DirectiveLine_Method { get; set; }

        public string DirectiveLine_MethodFullName { get; set; }

        public string DirectiveLine_Research { get; set; }

        public string DirectiveLine_ResearchCode { get; set; }

        public string DirectiveLine_ResearchFullName { get; set; }

        public string DirectiveLine_ResearchGroupFullName { get; set; }

        public string DirectiveLine_ResearchGroupName { get; set; }

        public DateTime? DirectiveLine_ValidatedOn { get; set; }

        public string DirectiveLine_ValidatorName { get; set; }

        public long IdDirective { get; set; }

        /// <summary>
        /// Optional print blank id. ResultPrintBlankVersion is a plain int beside it and stays 0
        /// unless it is assigned.
        /// </summary>
        public long? IdResultPrintBlank { get; set; }

        public DateTime? Patient_BirthDate { get; set; }

        public long Patient_Id { get; set; }

        public string Patient_Name1 { get; set; }

        public string Patient_Name2 { get; set; }

        public string Patient_Name3 { get; set; }

        public string Patient_Num { get; set; }

        /// <summary>
        /// Sex is kept as a raw int, and this class defines no meaning for its values.
        /// </summary>
        public int Patient_Sex { get; set; }

        public TestRefValueResult ReferenceInterval { get; set; }

        public int ResultPrintBlankVersion { get; set; }

        public string Sample_Barcode { get; set; }

        public long Sample_Id { get; set; }

        public DateTime SamplingDate { get; set; }

        public string SanbacObjectPath { get; set; }

        /// <summary>
        /// Write-only, and the integer is cast without a range check. For example, 99 is stored as
        /// (ResultType)99 even if the enum has no such member.
        /// </summary>
        public int TestResult_Int_Type
        {
            set { TestResult_Type = (ResultType)value; }
        }

        public string TestResult_Name { get; set; }

        public string TestResult_Ref { get; set; }

        public string TestResult_Result { get; set; }

        public string TestResult_TestCode { get; set; }

        /// <summary>
        /// Anyone can read this value, but it can be assigned only inside the class, through
        /// TestResult_Int_Type.
        /// </summary>
        public ResultType TestResult_Type { get; private set; }

        public string TestResult_Value { get; set; }

        public string TestResult_ValueInBaseMU { get; set; }
    }
}
