/*
 * Paged access to TextTestResultTemplateEx records keyed by long, plus a list of the templates
 * bound to one test id.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultTypeEntities.Text;

namespace LISDataAccess.DataProviders.TestResultTypeProviders
{
	public interface ITextTestResultTemplateExDP : IPagedDP<TextTestResultTemplateEx, long>, IResultDataProvider
	{
		IList<TextTestResultTemplateEx> GetByTest(long testId);
	}
}
