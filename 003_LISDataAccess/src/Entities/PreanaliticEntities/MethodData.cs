/*
 * Pair of a research id and a method id, naming which method of which research to create.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.AnaliticEntities;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    /// <summary>
    /// Описание метода для создания
    /// </summary>
    public class MethodData
    {
        public long IdResearch { get; set; }
        public long IdMethod { get; set; }
    }
}
