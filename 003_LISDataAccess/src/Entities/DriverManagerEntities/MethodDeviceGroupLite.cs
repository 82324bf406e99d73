/*
 * Lightweight method-device group holding only a long id and a name.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.DriverManagerEntities
{
    public class MethodDeviceGroupLite : NameEntity, IMethodDeviceGroupLite
    {
    }
}
