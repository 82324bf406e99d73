using System.Collections.Generic;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Сущность для экспорта. Направление
    /// </summary>
    public class ExportDirective : BasicEntity
    {
        #region Barcode

        /// <summary>
        /// Штрихкод пробы
        /// </summary>
        public string Barcode { get; set; }

        #endregion Barcode

        #region DirectiveLines

        /// <summary>
        /// Строки направления
        /// </summary>
        public List<ExportDirectiveLine> DirectiveLines { get; set; }

        #endregion DirectiveLines

        #region Comments

        /// <summary>
        /// Комментарии к лабораторному исследованию(список строк, разделенных \r\n)
        /// </summary>
        public List<string> Comments { get; set; }

        #endregion Comments
    }
}
