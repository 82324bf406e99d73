using System;
using System.Linq;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.AnaliticEntities;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    /// <summary>
    /// Сведения об отбраковке образца
    /// </summary>
    public class RejectReportData
    {
        /// <summary>
        /// Пациент
        /// </summary>
        public PersonMini Patient
        {
            get;set;
        }

        /// <summary>
        /// Причина отбраковки
        /// </summary>
        public RejectReason Reason
        {
            get; set;
        }

        /// <summary>
        /// Дата обработки
        /// </summary>
        public DateTime Date
        {
            get; set;
        }

        /// <summary>
        /// Штрихкод образца
        /// </summary>
        public string SampleBarcode
        {
            get; set;
        }

        /// <summary>
        /// Отделение
        /// </summary>
        public string Department
        {
            get; set;
        }

        public override string ToString()
        {
            // Reason must not be null here, because Reason.Name is read without a check. A missing
            // patient is printed as a fixed placeholder.
            return String.Format("{0}:  {1} '{2}' {3}({4})", Date, SampleBarcode, Patient != null ? Patient.ToString() : "не задан", Reason.Name, Reason.Order);
        }
    }
}
