/*
 * Common data contract for DirectivePersonAD keyed by long, with one extra call that takes a
 * DirectivePersonAD and returns nothing.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IDirectivePersonDP: ICommonDP<DirectivePersonAD, long>, IResultDataProvider
    {
        void LoadAdditionalData(DirectivePersonAD person);
    }
}
