using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.MeasureUnitEntities
{
    /// <summary>
    /// Единица измерения, для поиска по ID
    /// </summary>
    public class MeasureUnitId: BasicEntity, IMeasureUnit
    {
    }
}
