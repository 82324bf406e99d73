/*
 * Reads device models by long id and adds GetNoModelDevices, which returns names as a NameEntity
 * array.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.DeviceModelEntities;

namespace LISDataAccess.DataProviders.DeviceModelProviders
{
    public interface IDeviceModelDP : ICommonDP<DeviceModel, long>
    {
        NameEntity[] GetNoModelDevices();
    }
}
