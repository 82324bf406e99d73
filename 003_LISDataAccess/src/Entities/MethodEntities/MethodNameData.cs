/*
 * Short method record for name lists: a named entity with the id of its research and a flag
 * marking it as the default method.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.MethodEntities
{
    /// <summary>
    /// Описание метода для имени(краткое)
    /// </summary>
    public class MethodNameData : NameEntity, IMethod
    {
        public long IdResearch { get; set; }

        public bool IsDefault { get; set; }
    }
}
