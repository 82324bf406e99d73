using LISDataAccess.Enums;
using System.Collections.Generic;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Данные об исследовании и тестах
    /// </summary>
    public class ResearchTestData
    {
        #region RId

        /// <summary>
        /// ИД исследования
        /// </summary>
        public long RId { get; set; }

        #endregion

        #region TId

        /// <summary>
        /// ИД теста
        /// </summary>
        public long TId { get; set; }

        #endregion

        #region TName

        /// <summary>
        /// Название теста
        /// </summary>
        public string TName { get; set; }

        #endregion

        #region TDescription

        /// <summary>
        /// Описание теста
        /// </summary>
        public string TDescription { get; set; }

        #endregion

        #region MUId

        /// <summary>
        /// ИД базовой ед. измерения
        /// </summary>
        public long? MUId { get; set; }

        #endregion

        #region MUName

        /// <summary>
        /// Название базовой ед. измерения
        /// </summary>
        public string MUName { get; set; }

        #endregion

        #region MUDescription

        /// <summary>
        /// Описание базовой ед. измерения
        /// </summary>
        public string MUDescription { get; set; }

        #endregion

        #region TestType

        /// <summary>
        /// Тип теста
        /// </summary>
        public string TestType { get; set; }

        /// <summary>
        /// Тип теста в int'овом варианте
        /// </summary>
        public int IntTestType { set { TestType = ((ResultType)value).ToString(); } }

        #endregion

        #region Enum

        /// <summary>
        /// Варианты ответа для теста(если не NULL, то тип - перечисление)
        /// </summary>
        public List<string> Enum { get; set; }

        #endregion
    }
}
