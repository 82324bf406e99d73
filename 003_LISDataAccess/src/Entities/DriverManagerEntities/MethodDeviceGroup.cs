/*
 * Named, described group that binds a set of devices to a set of methods, both held in observable
 * collections.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.Entities.DriverManagerEntities
{
    public class MethodDeviceGroup : NameDescriptionEntity, IMethodDeviceGroup
    {
        public ObservableCollection<DeviceInGroup> Devices { get; set; }
        public ObservableCollection<MethodList> Methods { get; set; }
    }
}
