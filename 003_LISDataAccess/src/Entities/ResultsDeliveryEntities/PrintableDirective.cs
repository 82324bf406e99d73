/*
 * Directive data prepared for printing: patient name parts, customer organisation and department,
 * payment category, eleven free additional data fields, an integer status, the creation time and
 * the printable lines. PatientName is not stored; it is worked out on each read by calling
 * FullInfo over the IPersonData members.
 */
using System;
using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.Entities.PersonEntities;

namespace LISDataAccess.Entities.ResultsDeliveryEntities
{
    public class PrintableDirective : BarcodableEntity, IPersonData
    {
        /// <summary>
        /// Eleven numbered slots, 00 through 10, each an independent string.
        /// </summary>
        public string AdditionalData00 { get; set; }
        
        public string AdditionalData01 { get; set; }
        
        public string AdditionalData02 { get; set; }
        
        public string AdditionalData03 { get; set; }

        public string AdditionalData04 { get; set; }

        public string AdditionalData05 { get; set; }

        public string AdditionalData06 { get; set; }

        public string AdditionalData07 { get; set; }

        public string AdditionalData08 { get; set; }

        public string AdditionalData09 { get; set; }

        public string AdditionalData10 { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CustomerDepartmentName { get; set; }

        public string ExternalCode { get; set; }

        public string FirstName { get; set; }

        /// <summary>
        /// Status is held as a raw int rather than an enum value.
        /// </summary>
        public int IntDirectiveStatus { get; set; }

        public bool IsAnyCito { get; set; }

        public string LastName { get; set; }

        public IEnumerable<PrintableDirectiveLine> Lines { get; set; }

        public string OrganizationName { get; set; }

        public string PatientName
        {
            get { return this.FullInfo(); }
        }

        public string Patronymic { get; set; }

        public string PaymentCategoryName { get; set; }

        public string SanbacObjectName { get; set; }
    }
}
