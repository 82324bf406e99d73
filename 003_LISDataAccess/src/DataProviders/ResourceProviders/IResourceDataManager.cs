using DataAccessBase.Providers;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.DataProviders.ResourceProviders
{
    /// <summary>
    /// Saves resource records; IResourcesDP is the read side.
    /// </summary>
    public interface IResourceDataManager : ISaveDP<Resource, long>
    {
    }
}
