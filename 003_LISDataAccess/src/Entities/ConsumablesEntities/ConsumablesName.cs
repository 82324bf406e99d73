/*
 * Consumable name entry holding only a long id and a name.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ConsumablesEntities
{
    public class ConsumablesName : NameEntity, IConsumablesName
    {
    }
}
