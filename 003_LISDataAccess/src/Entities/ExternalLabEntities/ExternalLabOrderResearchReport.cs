using System.Collections.Generic;

using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Исследование, назначенное для внешней лабы для печатного документа
    /// </summary>
    public class ExternalLabOrderResearchReport: DirectiveLineBase
    {
        #region Tests

        /// <summary>
        /// Тесты
        /// </summary>
        public List<ExternalLabOrderTestReport> Tests { get; private set; }

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public ExternalLabOrderResearchReport()
        {
            // The test list always exists; a research with no tests prints an empty list.
            this.Tests = new List<ExternalLabOrderTestReport>();
        }
    }
}
