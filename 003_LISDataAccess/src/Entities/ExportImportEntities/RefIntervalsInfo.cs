using System.Collections.Generic;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Референсы для связки "исследование-методика-тест"
    /// </summary>
    public class RefIntervalsInfo
    {
        #region RId

        /// <summary>
        /// ИД исследования
        /// </summary>
        public long RId { get; set; }

        #endregion

        #region MId

        /// <summary>
        /// ИД методики
        /// </summary>
        public long MId { get; set; }

        #endregion

        #region TId

        /// <summary>
        /// ИД теста
        /// </summary>
        public long TId { get; set; }

        #endregion

        #region RefValues

        /// <summary>
        /// Все референсы для теста
        /// </summary>
        public IList<RefValueInfo> RefValues { get; set; }

        #endregion

        #region MName

        /// <summary>
        /// Название методики
        /// </summary>
        public string MName { get; set; }

        #endregion

        #region MDescription

        /// <summary>
        /// Описание методики
        /// </summary>
        public string MDescription { get; set; }

        #endregion
    }

    /// <summary>
    /// RefCharInfo holds only a name.
    /// </summary>
    public class RefCharInfo
    {
        public string Name { get; set; }
    }

}
