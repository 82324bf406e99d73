// Stand-in for Wintellect.PowerCollections.Pair<TFirst,TSecond> (PowerCollections library, not served by a package registry).
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Two values held together; equal when both values are equal, so it can serve as a dictionary key.
    /// A class, since callers return and compare it with null.
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<TFirst, TSecond>;
            return other != null
                   && EqualityComparer<TFirst>.Default.Equals(First, other.First)
                   && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(First, Second);
        }

        public override string ToString()
        {
            return "First: " + First + ", Second: " + Second;
        }
    }
}
