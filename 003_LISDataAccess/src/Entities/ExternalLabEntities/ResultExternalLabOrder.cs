using System;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Штрихкод, соответствующий заказу для внешней лаборатории
    /// </summary>
    public class ResultExternalLabOrder : DataAccessBase.BarcodableEntity
    {
        #region ExternalLabName

        /// <summary>
        /// Внешняя лаборатория
        /// </summary>
        public string ExternalLabName { get; set; }

        #endregion

        #region CreatedOn

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreatedOn { get; set; }

        #endregion
    }
}
