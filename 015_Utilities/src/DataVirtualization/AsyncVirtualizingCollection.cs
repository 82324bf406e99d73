using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace Utilities.DataVirtualization
{
    /// <summary>
    /// VirtualizingCollection that fetches the count and the pages in the background: until they
    /// arrive it shows 0 items or nulls, then it raises CollectionChanged (Reset) on the thread it was
    /// created on. IsLoading is true while something is fetched.
    /// </summary>
    public class AsyncVirtualizingCollection<T> : VirtualizingCollection<T>, INotifyPropertyChanged where T : class
    {
        private readonly SynchronizationContext _synchronizationContext;
        private int _loading;

        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize = 100, int pageTimeout = 10000)
            : base(itemsProvider, pageSize, pageTimeout)
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLoading
        {
            get { return _loading > 0; }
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
            Interlocked.Increment(ref _loading);
            FirePropertyChanged("IsLoading");
            Task.Run(() =>
            {
                try
                {
                    fetch();
                }
                finally
                {
                    Interlocked.Decrement(ref _loading);
                    Post(() =>
                    {
                        FireCollectionReset();
                        FirePropertyChanged("IsLoading");
                    });
                }
            });
        }

        private void Post(System.Action action)
        {
            if (_synchronizationContext != null)
                _synchronizationContext.Post(o => action(), null);
            else
                action();
        }

        private void FirePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
