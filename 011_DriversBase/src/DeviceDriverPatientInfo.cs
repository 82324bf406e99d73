using System;

namespace DriversBase
{
   /// <summary>
    /// Represents information about test sample, using
    /// </summary>
    public class DeviceDriverPatientInfo
    {
        /// <summary>
        /// Age in years without month or days. [yrs]
        /// </summary>
        public double? Age { get; set; }

        /// <summary>
        /// Last name of patient, min length - 1 char
        /// </summary>
        public string Name1 { get; set; }

        /// <summary>
        /// First name (and mid name) of person, min length - 1 char
        /// </summary>
        public string Name2 { get; set; }

        /// <summary>
        /// Third name (patronymic) of person
        /// </summary>
        public string ThirdName { get; set; }

        /// <summary>
        /// Patient code (external id) in the device
        /// </summary>
        public string Code { get; set; }

        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Gender
        /// </summary>
        public Sex Sex { get; set; }
    }
}
