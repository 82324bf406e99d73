/*
 * Holds a name and a physical address; these auto-properties raise no change notifications.
 */
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultCalculationEntities
{
    public class CompanyDetails: NotifyPropertyChanged
    {
        public string Name { get; set; }
        public string PhysicalAddress { get; set; }
    }
}
