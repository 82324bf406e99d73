using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities.Helpers
{
    /// <summary>
    /// What a merge of a new list into an existing one changes.
    /// </summary>
    public class MergeResult<TNew, TOld>
    {
        /// <summary>
        /// New items with no matching old item.
        /// </summary>
        public List<TNew> ToAdd { get; set; }

        /// <summary>
        /// Old items with no matching new item.
        /// </summary>
        public List<TOld> ToDelete { get; set; }
    }

    public static class CollectionHelper
    {
        /// <summary>
        /// Compares the new items with the old ones; matched old items stay as they are.
        /// </summary>
        public static MergeResult<TNew, TOld> MergeCollections<TNew, TOld>(IEnumerable<TNew> newItems, IEnumerable<TOld> oldItems, Func<TNew, TOld, bool> match)
        {
            var newList = newItems.ToList();
            var oldList = oldItems.ToList();
            return new MergeResult<TNew, TOld>
            {
                ToAdd = newList.Where(n => !oldList.Any(o => match(n, o))).ToList(),
                ToDelete = oldList.Where(o => !newList.Any(n => match(n, o))).ToList()
            };
        }
    }
}
