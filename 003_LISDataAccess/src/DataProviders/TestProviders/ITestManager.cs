/*
 * Extends the generic manager for Test with lookups of two system test ids and a check of the
 * system tests.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.TestProviders
{
	public interface ITestManager : IDataManager<Test, ITest, string, ValidationResult, long>, IResultDataProvider
	{
		long GetNoResultsTestId();
		long GetPreresultsTestId();
		void CheckSystemTests();
	}
}
