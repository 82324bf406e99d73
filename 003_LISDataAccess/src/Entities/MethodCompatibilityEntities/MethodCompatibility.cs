/*
 * A detailed compatibility entity with a name and the observable collection of methods grouped
 * under it. The collection is created in the constructor and can be reassigned only inside the
 * class, so callers add and remove methods in place.
 */
using System.Collections.ObjectModel;

using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.Entities.MethodCompatibilityEntities
{
    /// <summary>
    /// Методика для совместимости, детальная сущность
    /// </summary>
    public class MethodCompatibility : NameEntity, IMethodCompatibilityName, IMethodCompatibility
    {
        /// <summary>
        /// Методики для совместимости
        /// </summary>
        public ObservableCollection<MethodList> Methods { get; private set; }

        public MethodCompatibility()
        {
            this.Methods = new ObservableCollection<MethodList>();
        }
    }
}
