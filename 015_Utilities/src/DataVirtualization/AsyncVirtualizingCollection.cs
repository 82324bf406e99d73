using System.Threading.Tasks;

namespace Utilities.DataVirtualization
{
    /// <summary>
    /// VirtualizingCollection that fetches the count and the pages in the background: until they
    /// arrive it shows 0 items or nulls, then it raises CollectionChanged (Reset).
    /// </summary>
    public class AsyncVirtualizingCollection<T> : VirtualizingCollection<T> where T : class
    {
        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize = 100)
            : base(itemsProvider, pageSize)
        {
        }

        protected override void LoadCount()
        {
            Load(() => SetCount(ItemsProvider.FetchCount()));
        }

        protected override void LoadPage(int pageIndex)
        {
            Load(() => SetPage(pageIndex, FetchPage(pageIndex)));
        }

        private void Load(System.Action fetch)
        {
            Task.Run(() =>
            {
                try
                {
                    fetch();
                }
                finally
                {
                    FireCollectionReset();
                }
            });
        }
    }
}
