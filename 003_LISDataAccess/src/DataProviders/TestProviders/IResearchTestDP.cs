/*
 * Declares lookups and loaders for ResearchTest records on top of paged access keyed by long: find
 * one by code, fill data for a batch of tests, and load a test's user enums and interval values.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.TestEntities;
using Wintellect.PowerCollections;

namespace LISDataAccess.DataProviders.TestProviders
{
	public interface IResearchTestDP : IPagedDP<ResearchTest, long>, IResultDataProvider
	{

		ResearchTest FindByCode(string code);

		void LoadData(IEnumerable<ResearchTest> tests);

		void LoadUserEnums(ResearchTest researchTest);

		void LoadUserInterval(ResearchTest researchTest, IResultTypeIntervalValue value);
	}
}
