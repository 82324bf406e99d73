/*
 * Contract for printable results. PrintableDirective lists come from IGetDP, lines are filtered by
 * printed state, a status array and an optional validated date range, and lines can be updated as
 * printable or printed.
 */
using System;
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultsDeliveryEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ResultsDeliveryProviders
{
    public interface IPrintResultsDP: IGetDP<PrintableDirective, long>, IResultDataProvider
    {
        /// <summary>
        /// validatedFrom and validatedTo are nullable DateTime values, so either bound may be left
        /// open by passing null.
        /// </summary>
        IEnumerable<PrintableDirectiveLine> GetPrintableDirectiveLines(long idDirective, PrintedState printedState, DirectiveLineStatus[] statuses,
            DateTime? validatedFrom, DateTime? validatedTo);

        /// <summary>
        /// sortDirection is a nullable System.ComponentModel.ListSortDirection, and sortMemberPath
        /// is a string.
        /// </summary>
        PrintData GetResults(IEnumerable<long> idDirectiveLines, bool onlyCompletedDirectives, 
            System.ComponentModel.ListSortDirection? sortDirection, string sortMemberPath, DirectiveLineStatus[] statuses);

        void UpdateDirectiveLineIsPrintable(PrintableDirectiveLine directiveLine);

        /// <summary>
        /// Takes a sequence of long directive line ids.
        /// </summary>
        void UpdatePrinted(IEnumerable<long> dirlines);
    }
}
