/*
 * Paged access to EnumValueEx records keyed by long, plus a lookup of one record by name.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultTypeEntities.Enum;

namespace LISDataAccess.DataProviders.TestResultTypeProviders
{
	public interface IEnumValueExDP : IPagedDP<EnumValueEx, long>, IResultDataProvider
	{
		EnumValueEx FindByName(string name);
	}
}
