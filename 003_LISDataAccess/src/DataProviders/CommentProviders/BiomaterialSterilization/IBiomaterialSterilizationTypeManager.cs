/*
 * Manages BiomaterialTypeCommentTemplate records through the shared data manager contract keyed by
 * long, with ValidationResult outcomes, and adds a Save for many templates at once.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.CommentEntities.BiomaterialSterilization;
using LISDataAccess.Enums;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.CommentProviders.BiomaterialSterilization
{
    public interface IBiomaterialSterilizationTypeManager : IDataManager<BiomaterialTypeCommentTemplate, IBiomaterialTypeCommentTemplate, string, ValidationResult, long>
    {
        void Save(IEnumerable<BiomaterialTypeCommentTemplate> types);
    }
}
