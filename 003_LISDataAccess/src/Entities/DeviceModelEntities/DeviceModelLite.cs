/*
 * Lightweight device model holding only a long id and a name.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.DeviceModelEntities
{
    public class DeviceModelLite : NameEntity
    {
    }
}
