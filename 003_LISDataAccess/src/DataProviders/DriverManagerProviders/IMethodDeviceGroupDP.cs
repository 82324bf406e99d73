/*
 * Reads method device groups by long id, the devices and methods of one group, and all groups as
 * DeviceMethodGroup, and loads methods into groups passed in.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.DataProviders.DriverManagerProviders
{
    public interface IMethodDeviceGroupDP : ICommonDP<MethodDeviceGroup, long>
    {
        IEnumerable<DeviceInGroup> GetGroupDevices(long idGroup);

        IEnumerable<MethodList> GetGroupMethods(long idGroup);

        IEnumerable<DeviceMethodGroup> GetDeviceGroups();
        public void LoadGroupMethods(IEnumerable<DeviceMethodGroup> unloadedMethodGroups);
    }
}
