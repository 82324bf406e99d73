/*
 * Declares reading and saving of test reference values by method id. Callers can find a method's
 * tests and load one test's result data, per-characteristic data and intervals together as a
 * Triple. Saving takes a map from each test to the characteristics and intervals chosen for it.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.RefCharacteristicEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.TestEntities;
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace LISDataAccess.DataProviders.TestRefValueProviders
{
	public interface ITestRefValueDP : IResultDataProvider
	{
		IEnumerable<TestList> FindTests(long idMethod);

		Triple<IResultTypeData, IDictionary<MethodRefChar, IResultTypeData>, IEnumerable<IResultTypeIntervalValue>> LoadData(long idMethod, long idTest);
		IDictionary<MethodRefChar, IResultTypeData> GetRefCharData(IEnumerable<MethodRefChar> selectedRefChars);
		IResultTypeData GetRefCharData(long idRefChar);

		void Save(
			long idMethod,
			IDictionary<ITest, Pair<IEnumerable<MethodRefChar>, IEnumerable<IResultTypeIntervalValue>>> refValues);
	}
}
