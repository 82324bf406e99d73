/*
 * Named resource entity, used as an attached file, with a version number.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResourceEntities
{
    public class Resource : NameEntity, IResource
    {
        public int Version { get; set; }
    }
}
