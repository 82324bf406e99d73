using System;
using System.Collections.Generic;
using Utilities.Helpers;

using LISDataAccess.Entities.CorporationEntities;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Заказ на внешнюю лабу для печатного документа
    /// </summary>
    public class ExternalLabOrderReport: NotifyPropertyChanged
    {
        #region IdOrder

        /// <summary>
        /// ИД заказа
        /// </summary>
        public long IdOrder { get; set; }

        #endregion

        #region OrderBarcode

        /// <summary>
        /// Штрихкод заказа
        /// </summary>
        public string OrderBarcode { get; set; }

        #endregion

        #region OrderDate

        /// <summary>
        /// Дата заказа
        /// </summary>
        public DateTime OrderDate { get; set; }

        #endregion

        #region ExternalLab

        /// <summary>
        /// Внешняя лаборатория
        /// </summary>
        public Corporation ExternalLab { get; set; }

        #endregion

        #region Samples

        /// <summary>
        /// Пробы
        /// </summary>
        public List<ExternalLabOrderSampleReport> Samples { get; private set; }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public ExternalLabOrderReport()
        {
            // Samples is created here and cannot be replaced, so a report always has a list,
            // possibly empty.
            this.Samples = new List<ExternalLabOrderSampleReport>();
        }
    }
}
