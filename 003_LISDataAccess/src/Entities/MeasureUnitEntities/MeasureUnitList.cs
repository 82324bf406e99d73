using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
    /// <summary>
    /// Единица измерения
    /// </summary>
    public class MeasureUnitList : NameDescriptionEntity, IMeasureUnitDescription
    {
        #region SystemName

        /// <summary>
        /// Название, генерируемое системой
        /// </summary>
        public string SystemName { get; set; }

        #endregion
    }
}
