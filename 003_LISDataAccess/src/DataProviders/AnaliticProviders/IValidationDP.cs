/*
 * Drives medical validation of directives: a paged ValidationDirective list, per-directive test
 * results, and bulk confirm, validate-all, rejected lookups and barcode search, with filters
 * partly kept on the provider itself.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public interface IValidationDP : IPagedDP<ValidationDirective, long>, IResultDataProvider
    {
        /// <summary>
        /// Settable, so this filter and AdditionalFilter stay on the provider across later calls
        /// instead of being passed to each one.
        /// </summary>
        DirectiveLineStatus CurrentFilter { get; set; }
        MedicalValidationAdditionalFilters AdditionalFilter { get; set; }
        IEnumerable<ValidationTestResult> GetValidationResults(ValidationDirective validationDirective);
        /// <summary>
        /// All six lists are IEnumerable&lt;long&gt;, so swapped arguments still compile; keep the
        /// accepted, rejected, reseted order, DLs first, then RTs.
        /// </summary>
        void ConfirmValidate(IEnumerable<long> acceptedDLs, IEnumerable<long> rejectedDLs, IEnumerable<long> resetedDLs,
            IEnumerable<long> acceptedRTs, IEnumerable<long> rejectedRTs, IEnumerable<long> resetedRTs);
        void SetConstantFilters(MedicalValidationFilters filters);
        /// <summary>
        /// The three workplace filters differ in type: the group filter holds nullable longs, the
        /// research and method filters do not.
        /// </summary>
        IEnumerable<string> GetValidationRejected(ContainsFilterValue<long?> workplaceFilterByGroup,
            ContainsLongFilterValue workplaceFilterByResearch, ContainsLongFilterValue workplaceFilterByMethod);
        void ReplaceResults(long idDirectiveLine, IEnumerable<long> testResultIds);
        long GetBiomaterialByDirectives(IEnumerable<long> idDirectives);
        IEnumerable<ValidationStatistic> CountDirectivesOnValidation();
        void AddNewDirectiveLine(List<long> directiveIds, long idResearch, long idMethod, bool isCITO);
        void ValidateAll(IEnumerable<IFilterValue> filterData, ValidatedStatus action);

        List<ValidationDirective> FindByBarcode(IEnumerable<IFilterValue> filterData);
    }
}
