/*
 * Pages DeviceWorklistItem records by long key and adds a lookup of directive lines by a string
 * code.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.AnaliticEntities;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public interface IDeviceWorklistDP : IPagedDP<DeviceWorklistItem, long>, IResultDataProvider
    {
        IEnumerable<DeviceWorklistItem> FindDirectiveLines(string code);
    }
}
