/*
 * Returns the files for a given test result as an observable collection of Resource.
 */
using System.Collections.ObjectModel;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.AnaliticEntities
{
	public interface ITestResultFileManager : IResultDataProvider
	{
		ObservableCollection<Resource> GetFiles(ITestResult value);
	}
}
