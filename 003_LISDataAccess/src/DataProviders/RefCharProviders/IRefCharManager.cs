/*
 * Declares one method, test, which takes a string and returns nothing.
 */
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.RefCharProviders
{
    public interface IRefCharManager : IResultDataProvider
    {
        void test(string data);
    }
}
