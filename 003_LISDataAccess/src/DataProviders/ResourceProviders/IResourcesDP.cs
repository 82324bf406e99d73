/*
 * Contract with two calls: one takes an IAttachable and returns nothing, and the other returns a
 * Resource for a long id.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.DataProviders.ResourceProviders
{
    public interface IResourcesDP: IResultDataProvider
    {
        void FillFiles(IAttachable attachable);

        Resource GetResourceInfo(long resourceId);
    }
}
