using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
    /// <summary>
    /// Синоним
    /// </summary>
    public class MeasureUnitSynonym : BasicEntity
    {
        /// <summary>
        /// Синоним
        /// </summary>
        public string Synonym { get; set; }
    }
}
