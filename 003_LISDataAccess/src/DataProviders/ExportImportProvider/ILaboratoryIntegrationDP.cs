/*
 * Reads reference data for lab integration: biomaterials with their researches, research export
 * info, biomaterial types, antibiotics and bacteria.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ExportImportEntities;
using LISDataAccess.Entities.MethodEntities;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.BacteriaEntities;
using LISDataAccess.Entities.BacteriaEntities.AntibioticEntities;

namespace LISDataAccess.DataProviders.ExportImportProvider
{
    public interface ILaboratoryIntegrationDP : IResultDataProvider
    {
        Dictionary<BiomaterialTypeListed, List<MethodNameData>> GetBiomaterialsNResearches();
        /// <summary>
        /// The three flags choose whether tests, methods and reference intervals are included in
        /// the export info.
        /// </summary>
        ResearchMethodTestData GetResearchesExportInfo(bool includeTests, bool includeMethods, bool includeRefIntervals);

        List<BiomaterialTypeSelection> GetBiomaterialTypes();

        List<Antibiotic> GetAntibiotics();

        List<Bacteria> GetBacteries();
    }
}
