/*
 * Device model with its devices as observable id-and-name entries, plus optional maximum rack and
 * racks-to-fill counts.
 */
using System.Collections.ObjectModel;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.DeviceModelEntities
{
    public class DeviceModel : DeviceModelLite
    {
        public ObservableCollection<NameEntity> Devices { get; set; }
        public int? MaxAvailableRacks { get; set; }
        public int? RacksToFill { get; set; }
    }
}
