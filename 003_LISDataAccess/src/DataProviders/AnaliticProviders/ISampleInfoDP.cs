/*
 * Reads sample info as SampleInfoGetInfoData by id, by page or by filters; the two Load methods
 * take an already built object and return nothing.
 */
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public interface ISampleInfoDP : ICommonDP<SampleInfoGetInfoData, long>, 
        IPagedDP<SampleInfoGetInfoData, long>, 
        IResultDataProvider
    {
        SampleInfoGetInfoData GetInfo(SampleInfoGetInfoFilters filters);
        void LoadTestsData(SampleInfoGetInfoDataDirectiveLine directiveLineData);
        void LoadDirectiveLines(SampleInfoGetInfoData sampleInfoData);
    }
}
