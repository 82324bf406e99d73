/*
 * Presents a provider's items as a read-only IList. Items are held in pages of _pageSize, and a
 * page is fetched only when an index inside it is first read. Count and the indexer call LoadCount
 * and LoadPage under the lock on _pages. The base versions fetch at once; a subclass may fetch
 * elsewhere, store the results later through SetCount and SetPage, then call FireCollectionReset
 * so listeners read again. Until a page is stored, its items read as null. Enumeration, IndexOf,
 * Contains and CopyTo go through the indexer, so they load every page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Utilities.DataVirtualization
{
    /// <summary>
    /// Read-only list whose items are fetched from the provider a page at a time, when first read.
    /// </summary>
    public class VirtualizingCollection<T> : IList<T>, INotifyCollectionChanged where T : class
    {
        /// <summary>
        /// Maps a page number to its items; a null entry marks a page that was requested but not
        /// yet stored.
        /// </summary>
        private readonly Dictionary<int, IList<T>> _pages = new Dictionary<int, IList<T>>();
        private readonly int _pageSize;
        /// <summary>
        /// -1 means the count has not been requested yet.
        /// </summary>
        private int _count = -1;

        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize = 100)
        {
            ItemsProvider = itemsProvider;
            _pageSize = pageSize;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IItemsProvider<T> ItemsProvider { get; private set; }

        protected object SyncRoot
        {
            get { return _pages; }
        }

        public int Count
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_count == -1)
                    {
                        // Set before LoadCount, so a loader that stores nothing yet leaves 0 and
                        // the count is not requested again.
                        _count = 0;
                        LoadCount();
                    }
                    return _count;
                }
            }
        }

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");
                lock (SyncRoot)
                {
                    // With a page size of 100, index 250 is page 2 at offset 50.
                    var pageIndex = index / _pageSize;
                    if (!_pages.ContainsKey(pageIndex))
                    {
                        // A placeholder, so the page is requested once even while it loads.
                        _pages[pageIndex] = null;
                        LoadPage(pageIndex);
                    }
                    var page = _pages[pageIndex];
                    var offset = index % _pageSize;
                    // A page still loading gives null, and so does an offset past the end of a
                    // short page.
                    return page != null && offset < page.Count ? page[offset] : null;
                }
            }
            set { throw new NotSupportedException(); }
        }

        protected virtual void LoadCount()
        {
            _count = ItemsProvider.FetchCount();
        }

        protected virtual void LoadPage(int pageIndex)
        {
            // Runs with the indexer's lock held.
            _pages[pageIndex] = FetchPage(pageIndex);
        }

        protected void SetCount(int count)
        {
            lock (SyncRoot)
                _count = count;
        }

        protected void SetPage(int pageIndex, IList<T> page)
        {
            lock (SyncRoot)
                _pages[pageIndex] = page;
        }

        protected IList<T> FetchPage(int pageIndex)
        {
            // Page 2 with a page size of 100 asks for items 200 to 299.
            return ItemsProvider.FetchRange(pageIndex * _pageSize, _pageSize);
        }

        protected void FireCollectionReset()
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Count is read on every step, so a count stored during enumeration moves the end.
            for (var i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        public int IndexOf(T item)
        {
            var i = 0;
            foreach (var current in this)
            {
                if (Equals(current, item))
                    return i;
                i++;
            }
            return -1;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }
    }
}
