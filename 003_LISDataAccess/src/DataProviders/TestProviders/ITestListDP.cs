/*
 * Adds to paged TestList access keyed by long a query that returns the tests tied to one research
 * id.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.TestEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.TestProviders
{
	public interface ITestListDP : IPagedDP<TestList, long>, IResultDataProvider
	{
		IEnumerable<TestList> GetTestsByResearch(long idResearch);
	}
}
