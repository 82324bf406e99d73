/*
 * Flat record for one directive line tied to a device. It holds the method, the sample and its
 * barcodes, the device id and system name, patient details, ordering and sampling times, sender
 * details and the test card settings. Through IDirectiveLineResults it also carries a list of test
 * result values. The constructor creates that list empty and its setter is private, so callers
 * fill it in place and cannot replace it.
 */
using System;
using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.Entities.ReactionBlockEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public class DriverDirectiveLine : IDirectiveLineResults
    {
        public List<ITestResultTypeValue> Tests { get; private set; }

        public long CreatorSharedId { get; set; }

        public long Id { get; set; }

        public long IdMethod { get; set; }

        public long IdSample { get; set; }

        public long IdDevice { get; set; }

        public string DeviceSystemName { get; set; }

        public string SampleBarcode { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// Nullable, like PatientId and PatientBirthDate, so these can be left without a value.
        /// </summary>
        public double? PatientAge { get; set; }

        public long? PatientId { get; set; }

        public string PatientExtId { get; set; }

        public string PatientName1 { get; set; }

        public string PatientName2 { get; set; }

        public string PatientName3 { get; set; }

        public Sex PatientSex { get; set; }

        public string PatientDepartment { get; set; }

        public DriverDirectiveLine()
        {
            Tests = new List<ITestResultTypeValue>();
        }

        public string RequestedBarcode { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public long IdBiomaterialType { get; set; }

        /// <summary>
        /// Not nullable, unlike PatientBirthDate, so it stays DateTime.MinValue until it is set.
        /// </summary>
        public DateTime SamplingDateTime { get; set; }

        public DateTime OrderedDate { get; set; }

        public string SenderInfo { get; set; }

        public string SenderOrganization { get; set; }

        public string AlternativeBarcode { get; set; }

        public CellTestCardSettings TestCardSettings { get; set; }
    }
}
