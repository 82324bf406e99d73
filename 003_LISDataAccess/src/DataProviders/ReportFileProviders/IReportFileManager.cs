using DataAccessBase.Providers;
using LISDataAccess.Entities.ReportFileEntities;

namespace LISDataAccess.DataProviders.ReportFileProviders
{
    /// <summary>
    /// Saves report files.
    /// </summary>
    public interface IReportFileManager : ISaveDP<ReportFile, long>
    {
    }
}
