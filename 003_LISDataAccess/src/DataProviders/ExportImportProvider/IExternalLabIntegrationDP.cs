/*
 * Single call mapping each BiomaterialTypeListed to a list of MethodNameData;
 * ILaboratoryIntegrationDP declares the same method beside its other reads.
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
    public interface IExternalLabIntegrationDP : IResultDataProvider
    {
        Dictionary<BiomaterialTypeListed, List<MethodNameData>> GetBiomaterialsNResearches();
    }
}
