/*
 * Resource file for a report that adds a read-only IsSystem flag.
 */
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.Entities.ReportFileEntities
{
	public interface IReportFile : IResourceFile
	{
		bool IsSystem { get; }
	}
}
