/*
 * Filter that exposes a collection of filter values and two ways to apply workplace filter
 * settings: new settings from the current workplace, or changed settings.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using LISDataAccess.Enums;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
    public interface IWorkplaceFilter
    {
        ICollection<IFilterValue> FilterValues { get; }
        void ApplyNewSettings(IWorkplaceFilterSettings currentWorkplaceSettings);
        void ApplyChangedSettings(IWorkplaceFilterSettings settings);
    }
}
