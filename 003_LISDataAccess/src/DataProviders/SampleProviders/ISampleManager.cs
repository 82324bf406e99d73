/*
 * Contract for managing Sample keyed by long through the shared data, save, delete and validate
 * interfaces. It adds receiving RecievingSample items and a distribution call for one sample.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.SampleEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.SampleProviders
{
    public interface ISampleManager :
        IDataManager<Sample, ISample, string, ValidationResult, long>,
        IDeleteDP<ISample, string, long>,
        ISaveDataManager<Sample, ValidationResult, long>,
        ISaveDP<Sample, long>,
        IValidateDP<Sample, ValidationResult, long>,
        IResultDataProvider
    {
        void RecieveSamples(IEnumerable<RecievingSample> samples);

        /// <summary>
        /// Each inner List of long values forms one group in the distribution passed for a single
        /// sample id.
        /// </summary>
        void DoAliquot(long idSample, List<List<long>> methodsDistribution);
    }
}
