// Stand-in for Wintellect.PowerCollections.Triple<TFirst,TSecond,TThird> (PowerCollections library, not served by a package registry).
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Three values held together; equal when all three values are equal.
    /// </summary>
    public class Triple<TFirst, TSecond, TThird>
    {
        public TFirst First;
        public TSecond Second;
        public TThird Third;

        public Triple(TFirst first, TSecond second, TThird third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Triple<TFirst, TSecond, TThird>;
            return other != null
                   && EqualityComparer<TFirst>.Default.Equals(First, other.First)
                   && EqualityComparer<TSecond>.Default.Equals(Second, other.Second)
                   && EqualityComparer<TThird>.Default.Equals(Third, other.Third);
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(First, Second, Third);
        }
    }
}
