/*
 * Result data provider that can also check a connection string and set the one to use.
 */
using DataAccessBase.Providers;

namespace LISDataAccess
{
    public interface IDAHelpers : IResultDataProvider
    {
        bool CheckConnection(string connectionString);

        void SetConnectionString(string connectionString);
    }
}
