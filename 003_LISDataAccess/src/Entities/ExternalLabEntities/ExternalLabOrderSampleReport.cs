using System.Collections.Generic;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Сущность заказа для внешней лаборатории
    /// </summary>
    public class ExternalLabOrderSampleReport: NotifyPropertyChanged
    {
        #region IdSample

        /// <summary>
        /// ИД пробирки
        /// </summary>
        public long IdSample { get; set; }

        #endregion

        #region SampleBarcode

        /// <summary>
        /// Штрихкод пробирки
        /// </summary>
        public string SampleBarcode { get; set; }

        #endregion

        #region PatientLastName

        /// <summary>
        /// Фамилия пациента
        /// </summary>
        public string PatientLastName { get; set; }

        #endregion

        #region PatientFirstName

        /// <summary>
        /// Имя пациента
        /// </summary>
        public string PatientFirstName { get; set; }

        #endregion

        #region PatientPatronymic

        /// <summary>
        /// Отчество пациента
        /// </summary>
        public string PatientPatronymic { get; set; }

        #endregion

        #region RefChars

        /// <summary>
        /// Пол/Возраст
        /// </summary>
        public Dictionary<string, string> RefChars { get; private set; }

        #endregion

        #region Researches

        /// <summary>
        /// Исследования
        /// </summary>
        public List<ExternalLabOrderResearchReport> Researches { get; private set; }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public ExternalLabOrderSampleReport()
        {
            // Both collections are created here with private setters, so callers fill them but
            // never null them.
            this.RefChars = new Dictionary<string, string>();
            Researches = new List<ExternalLabOrderResearchReport>();
        }
    }
}
