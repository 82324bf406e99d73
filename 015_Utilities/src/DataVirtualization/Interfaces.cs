using System.Collections.Generic;

namespace Utilities.DataVirtualization
{
    /// <summary>
    /// An item of a virtualizing collection, which may stand for data still being loaded.
    /// </summary>
    public interface IDataWrapper
    {
        object UnifiedData { get; set; }

        bool IsLoading { get; }
    }

    /// <summary>
    /// Source of the items of a virtualizing collection: their number and a range of them.
    /// </summary>
    public interface IItemsProvider<T>
    {
        int FetchCount();

        IList<T> FetchRange(int startIndex, int count);
    }

    /// <summary>
    /// Marks an items provider regardless of its item type.
    /// </summary>
    public interface IBasicItemsProvider
    {
    }
}
