using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.MethodCompatibilityEntities
{
    /// <summary>
    /// Методика для совместимости, сущность для списка
    /// </summary>
    public class MethodCompatibilityList : NameEntity, IMethodCompatibilityName, IMethodCompatibility
    {
    }
}
