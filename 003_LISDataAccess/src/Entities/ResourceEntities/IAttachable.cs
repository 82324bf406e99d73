/*
 * Basic entity that carries a settable observable collection of attached Resource files.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResourceEntities
{
    public interface IAttachable : IBasicEntity
    {
        ObservableCollection<Resource> AttachedFiles { get; set; }
    }
}
