/*
 * Contract for managing directives keyed by long. On top of the shared data, save, delete and
 * validate interfaces it adds batch operations on line ids, an approval event, and a validate step
 * and a merge step for SanbacDirective.
 */
using System;
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.DataProviders.SanbacProviders;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.SanbacEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IDirectiveManager :
        IDataManager<DirectiveBase, IDirectiveEntity, string, ValidationResult, long>,
        IDeleteDP<IDirectiveEntity, string, long>,
        ISaveDataManager<DirectiveBase, ValidationResult, long>,
        ISaveDP<DirectiveBase, long>,
        IValidateDP<DirectiveBase, ValidationResult, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Subscribers receive a long, a sequence of long values and DirectiveLineFlags; when the
        /// event is raised depends on the implementation.
        /// </summary>
        event Action<long, IEnumerable<long>, DirectiveLineFlags> DirectiveLineApproved;

        /// <summary>
        /// Batch overload that yields ValidationResult items for ExternalDirectiveLine input,
        /// separate from the IValidateDP validation of DirectiveBase.
        /// </summary>
        IEnumerable<ValidationResult> Validate(IEnumerable<ExternalDirectiveLine> lines);

        void ApplyChanges(ValidationDirective directive);

        void DeleteDirectiveLines(IEnumerable<long> lineIds);

        void ClearResults(IEnumerable<long> lineIds);

        /// <summary>
        /// Returns SanbacDirectiveValidationInfo rather than ValidationResult, which callers can
        /// inspect before calling MergeSanbacDirective.
        /// </summary>
        SanbacDirectiveValidationInfo ValidateSanbacDirective(SanbacDirective d);
        
        void MergeSanbacDirective(SanbacDirective d);
    }
}
