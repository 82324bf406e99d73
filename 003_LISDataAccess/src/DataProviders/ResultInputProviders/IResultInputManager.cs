/*
 * Contract for writing results. Device and manual result saves each return
 * DirectiveLineStatusInfo, and further calls work on directive line ids, calibrator results and
 * copying results between two ids.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ResultInputProviders
{
    public interface IResultInputManager: IResultDataProvider
    {
        IEnumerable<DirectiveLineStatusInfo> SaveDeviceResults(IEnumerable<IDirectiveLineResults> lines);

        IEnumerable<DirectiveLineStatusInfo> SaveManualResults(IEnumerable<IDirectiveLineResults> lines);

        void SetResearchIsDone(IEnumerable<long> directiveLineIds);

        /// <summary>
        /// Takes a List, whereas SetResearchIsDone takes an IEnumerable.
        /// </summary>
        void CompleteResearchWithSetNoResults(List<long> completedDirlines);

        /// <summary>
        /// Returns a bool for a cell id, so callers can check it before calling
        /// SaveCalibratorsResult.
        /// </summary>
        bool CanSaveCalibratorResult(long cellId);

        void SaveCalibratorsResult(CalibratorSaveData[] calibrators);
        void CopyDirectiveResults(long idDirResults, long idDirBase);
    }
}
