/*
 * Manages RejectReason records through the shared data manager contract keyed by long, and adds a
 * Save that takes many reasons in one call.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Enums;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public interface IRejectReasonManager : IDataManager<RejectReason, IRejectReason, string, ValidationResult, long>
    {
        void Save(IEnumerable<RejectReason> reasons);
    }
}
