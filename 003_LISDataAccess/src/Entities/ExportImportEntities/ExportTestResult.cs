using System.Collections.Generic;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Результат анализа для выгрузки
    /// </summary>
    public class ExportTestResult : BasicEntity
    {
        #region TestCode

        /// <summary>
        /// Код анализа
        /// </summary>
        public string TestCode { get; set; }

        #endregion TestCode

        /// <summary>
        /// Тип
        /// </summary>
        public ResultType TestType { get; set; }

        #region Result

        /// <summary>
        /// Результат
        /// </summary>
        public string Result { get; set; }

        #endregion Result

        #region MeasureUnitName

        /// <summary>
        /// Название единицы измерения результата анализа
        /// </summary>
        public string MeasureUnitName { get; set; }

        #endregion

        #region EnumValueName

        /// <summary>
        /// Название варианта ответа для перечислений
        /// </summary>
        public string EnumValueName { get; set; }

        #endregion

        #region ReferenceInterval

        /// <summary>
        /// Признак попадания в нормы RefValues c загрузкой.
        /// </summary>
        public TestRefValueResult ReferenceInterval { get; set; }

        #endregion

        #region Comments

        /// <summary>
        /// Комментарии к лабораторному исследованию(список строк, разделенных \r\n)
        /// </summary>
        public List<string> Comments { get; set; }

        #endregion Comments

        #region Files

        /// <summary>
        /// Сохраненные файлы
        /// </summary>
        public List<Resource> Files { get; set; }

        #endregion

    }
}
