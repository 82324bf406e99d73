/*
 * Bundles four separate sequences: researches, methods, tests and reference intervals. Their
 * elements relate only through the RId, MId and TId values they carry, not through object
 * references.
 */
using System.Collections.Generic;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// None of the sequences is initialized, so each stays null until it is assigned.
    /// </summary>
    public class ResearchMethodTestData
    {
        #region Researches

        /// <summary>
        /// Исследования
        /// </summary>
        public IEnumerable<ResearchData> Researches { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Методики
        /// </summary>
        public IEnumerable<ResearchMethodData> Methods { get; set; }

        #endregion

        #region Tests

        /// <summary>
        /// Тесты
        /// </summary>
        public IEnumerable<ResearchTestData> Tests { get; set; }

        #endregion

        #region RefIntervals

        /// <summary>
        /// Все референсы
        /// </summary>
        public IEnumerable<RefIntervalsInfo> RefIntervals { get; set; }

        #endregion
    }
}
