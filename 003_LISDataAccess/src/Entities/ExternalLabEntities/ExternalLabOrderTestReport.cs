using Utilities.Helpers;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Тест, назначенный для внешней лабы для печатного документа
    /// </summary>
    public class ExternalLabOrderTestReport: NotifyPropertyChanged
    {
        #region IdTest

        /// <summary>
        /// ИД теста
        /// </summary>
        public long IdTest { get; set; }

        #endregion

        #region TestCode

        /// <summary>
        /// Код теста
        /// </summary>
        public string TestCode { get; set; }

        #endregion

        #region TestName

        /// <summary>
        /// Название теста
        /// </summary>
        public string TestName { get; set; }

        #endregion
    }
}
