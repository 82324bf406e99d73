using System;
using System.Collections.Generic;

namespace DriversBase
{
    /// <summary>
    /// A single sample sent to the device, holding the patient data, the tests ordered and the
    /// sample's place in a rack.
    /// </summary>
    public class DeviceDriverOrderLine
    {
        public long LineId { get;set; }
        public string SampleBarcode { get;set; }
        public double? PatientAge { get;set; }
        public long? PatientId { get;set; }
        public string PatientExtId { get;set; }
        public string PatientName1 { get;set; }
        public string PatientName2 { get;set; }
        public string PatientName3 { get;set; }
        /// <summary>
        /// Defaults to Sex.Unknown (0) when not set.
        /// </summary>
        public Sex PatientSex { get; set; }
        public string PatientDepartment { get;set; }
        public string PatientDepartmentId { get;set; }

        /// <summary>
        /// Position into rack
        /// </summary>
        public int Position { get;set; }

        /// <summary>
        /// Num rack column
        /// </summary>
        public long NumCol { get;set; }
        /// <summary>
        /// Num rack row, 'A' = 1, 'B' = 2...
        /// </summary>
        public long NumRow { get;set; }

        public string RackName { get;set; }

        /// <summary>
        /// 8x12, 4x10
        /// </summary>
        public string RackDimensions { get; set; }
        public string RackId { get; set; }
        public int RackTypeCode { get; set; }

        /// <summary>
        /// May hold several test codes for the same sample.
        /// </summary>
        public IEnumerable<string> TestCodes { get;set; }

        public DateTime? PatientBirthDate { get; set; }

        /// <summary>
        /// Not nullable, so a value that is never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime SamplingDateTime { get; set; }

        /// <summary>
        /// Biomaterial code like "S" - sweat, "U" - urine, "Sal" - Saliva
        /// </summary>
        public string BiomaterialCode { get; set; }

        public string SenderOrganization { get;set; }
        public string SenderInfo { get;set; }

        /// <summary>
        /// Not nullable, so a value that is never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime OrderedDate { get; set; }

        /// <summary>
        /// Any information from LIS user to show during result processing
        /// </summary>
        public string LisUserField { get; set; }

        /// <summary>
        /// Barcode of barcode for this sample, driven in by test directive
        /// </summary>
        public string AlternativeBarcode { get; set; }

        public string TestCardName { get; set; }
        public string TestCardCode { get; set; }
    }
}
