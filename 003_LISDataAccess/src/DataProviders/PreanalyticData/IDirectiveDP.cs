/*
 * Read contract for Directive entities, as a list or by long id, plus calls that query methods,
 * researches or profiles for a directive line and lookups by sample barcode or research profile.
 * The QueryMethods, QueryResearches and QueryProfiles members return void, so callers see their
 * outcome only through the objects they pass or through other state.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IDirectiveDP:
        IGetDP<Directive, long>,
        IGetByIdDP<Directive, long>,
        IResultDataProvider
    {
        void QueryMethods(DirectiveBase d, DirectiveLine dl, long? idBiomaterial, bool byDepartment);

        void QueryMethods(DirectiveBase d, DirectiveLine dl, bool byDepartment);

        /// <summary>
        /// Identifies the context by a nullable patient id instead of a DirectiveBase.
        /// </summary>
        void QueryMethods(long? idPatient, DirectiveLine dl, long? idBiomaterial, bool byDepartment);

        void QueryResearches(ExternalDirectiveLine dl, bool byDepartment);

        void QueryProfiles(ExternalDirectiveLine dl, bool byDepartment);

        List<Directive> FindBySampleBarcode(string sampleBarcode);
        IEnumerable<DirectiveLine> QueryDirectiveLines(LISDataAccess.Entities.ResearchProfileEntities.IResearchProfile profile, long? idBiomaterialType, bool byDepartment);

        /// <summary>
        /// Result maps long keys to MethodData and takes no arguments.
        /// </summary>
        Dictionary<long, MethodData> GetOnlyMethodInMyDepartment();
    }
}
