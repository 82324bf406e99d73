using System;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Строка направления для заказа
    /// </summary>
    public class DirectiveLineOrder : DirectiveLineBase
    {
        #region ExternalLab

        /// <summary>
        /// Заказ на внешнюю лабу
        /// </summary>
        public ExternalLabOrder ExternalLab { get; set; }

        #endregion

        #region SamplesCount

        /// <summary>
        /// Количество проб
        /// </summary>
        public int SamplesCount { get; set; }

        #endregion

        #region MostEarlierBiomaterialCaptureDate

        /// <summary>
        /// Самая ранняя дата забора пробирок
        /// </summary>
        public DateTime MostEarlierBiomaterialCaptureDate { get; set; }

        #endregion
    }
}
