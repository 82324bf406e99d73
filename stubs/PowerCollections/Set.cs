// Stand-in for Wintellect.PowerCollections.Set<T> (PowerCollections library, not served by a package registry).
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Unordered collection of distinct items.
    /// </summary>
    public class Set<T> : HashSet<T>
    {
    }
}
