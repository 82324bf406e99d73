/*
 * Serves worklist items from a filter list, as a count, a sorted page or the full list, and adds,
 * rejects and loads directive lines for them.
 */
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using System.Collections.Generic;
using System.ComponentModel;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public interface IWorklistDP : IResultDataProvider
    {
        /// <summary>
        /// Takes the same filter list as GetWorklistItemPage, so the two give the total and one
        /// page of one result set.
        /// </summary>
        int GetWorklistItemsCount(IEnumerable<IFilterValue> filterData);

        IList<WorklistItem> GetWorklistItemPage(int startIndex, int count,
            ListSortDirection? sortDirection, string sortField, IEnumerable<IFilterValue> filterData);

        IList<WorklistItem> GetWorklistItems(IEnumerable<IFilterValue> filterData);
        /// <summary>
        /// Same parameters as AddNewDirectiveLine; this one also returns the new WorklistItem.
        /// </summary>
        WorklistItem AddNewDirectiveLineAndReturn(long idSample, long idDirective, long idResearch, long idMethod,
            bool isCITO, IEnumerable<IRefCharResultTypeValue> refCharValues);
        void AddNewDirectiveLine(long idSample, long idDirective, long idResearch, long idMethod, bool isCITO,
            IEnumerable<IRefCharResultTypeValue> refCharValues);
        /// <summary>
        /// The default 0 for idDirectiveLine2Copy is built into each caller at compile time, so
        /// changing it needs callers rebuilt.
        /// </summary>
        ResultInputDirectiveLine AddInternalDirectiveLine(long idSample, long idDirective, long idResearch, long idMethod, bool isAliquoting, long idDirectiveLine2Copy = 0);
        ResultInputDirectiveLine AddRepeatDirectiveLine(long idSample, long idDirective, long idResearch, long idMethod, bool isAliquoting);
        /// <summary>
        /// Takes many directive line ids but returns a single WorklistItem.
        /// </summary>
        WorklistItem RejectDirectiveLines(IEnumerable<long> directiveLineIds, DirectiveLineStatus withStatus,
            IEnumerable<string> comments);
        void LoadDirectiveLinesData(IEnumerable<WorklistItemDirectiveLine> notLoadedDirectiveLines);
        IEnumerable<Device> GetSuitableDevices(long idDirectiveLine);
    }
}
