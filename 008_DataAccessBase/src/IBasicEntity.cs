using System.ComponentModel;

namespace DataAccessBase
{
    /// <summary>
    /// A stored record of any key type: it knows whether it is new and reports property changes.
    /// </summary>
    public interface IBasicEntity : INewItem, INotifyPropertyChanged
    {
    }

    /// <summary>
    /// A stored record keyed by TId; new while Id holds its default value.
    /// </summary>
    public interface IBasicEntity<TId> : IBasicEntity, IIdEntity<TId>
    {
    }
}
