using System.Collections.Generic;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Сущность для экспорта. Строка направления.(Такой кейс "исследование-методика" может быть в сохраняемом направлении только один раз)
    /// </summary>
    public class ExportDirectiveLine : BasicEntity
    {
        #region DirectiveLineCITO

        /// <summary>
        /// Является ли срочным
        /// </summary>
        public bool DirectiveLineCITO { get; set; }

        #endregion

        #region DirectiveLineCopiesCount

        /// <summary>
        /// Количество экземпляров
        /// </summary>
        public int DirectiveLineCopiesCount { get; set; }

        #endregion

        #region ResearchCode

        /// <summary>
        /// Код исследования
        /// </summary>
        public string ResearchCode { get; set; }

        #endregion ResearchCode

        #region MethodCode

        /// <summary>
        /// Код методики
        /// </summary>
        public string MethodCode { get; set; }

        #endregion MethodCode

        #region TestResults

        /// <summary>
        /// Результаты анализов в рамках исследования для выгрузки
        /// </summary>
        public List<ExportTestResult> TestResults { get; set; }

        #endregion TestResults

        #region Comments

        /// <summary>
        /// Комментарии к лабораторному исследованию(список строк, разделенных \r\n)
        /// </summary>
        public List<string> Comments { get; set; }

        #endregion Comments
    }
}
