using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Референс
    /// </summary>
    public class RefValueInfo
    {
        #region IdParent

        /// <summary>
        /// ИД родителя
        /// </summary>
        public long? IdParent { get; set; }

        #endregion IdParent

        #region RefCharName

        /// <summary>
        /// Имя характеристики пробы
        /// </summary>
        public string RefCharName { get; set; }

        #endregion RefCharName

        #region Id

        /// <summary>
        /// ИД-шник Референса
        /// </summary>
        public long Id { get; set; }

        #endregion Id

        #region TestRefValueDisplayValue

        /// <summary>
        /// Описание значений диапазона нормы теста для пробы с единицей измерения
        /// </summary>
        public string TestRefValueDisplayValue { get; set; }

        #endregion

        #region TestRefValueCompactDisplayValue

        /// <summary>
        /// Краткое описание значений диапазона нормы теста для пробы с единицей измерения
        /// </summary>
        public string TestRefValueCompactDisplayValue { get; set; }

        #endregion

        #region RefIntervalDisplayValue

        /// <summary>
        /// Описание значений диапазона нормы
        /// </summary>
        public string RefIntervalDisplayValue { get; set; }

        #endregion

        #region RefIntervalCompactDisplayValue

        /// <summary>
        /// Краткое описание значений диапазона нормы
        /// </summary>
        public string RefIntervalCompactDisplayValue { get; set; }

        #endregion

        #region BaseMUId

        /// <summary>
        /// ИД базовой ед. измерения
        /// </summary>
        public long? BaseMUId { get; set; }

        #endregion

        #region BaseMUName

        /// <summary>
        /// Название базовой ед. измерения
        /// </summary>
        public string BaseMUName { get; set; }

        #endregion

        #region BaseMUDescription

        /// <summary>
        /// Описание базовой ед. измерения
        /// </summary>
        public string BaseMUDescription { get; set; }

        #endregion

        #region RefCharType

        /// <summary>
        /// Тип теста
        /// </summary>
        public string RefCharType { get; set; }

        /// <summary>
        /// Тип теста в int'овом варианте
        /// </summary>
        public int IntRefCharType { set { this.RefCharType = ((ResultType)value).ToString(); } }

        #endregion
    }
}
