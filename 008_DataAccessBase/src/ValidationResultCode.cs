/*
 * Flag codes combine bitwise: Validated is 0, and UnknownError|NameNotUnique gives 3.
 */
using System;

namespace DataAccessBase
{
    [Flags]
    public enum ValidationResultCode
    {
        Validated = 0,
        UnknownError = 1,
        NameNotUnique = 2
    }

    public enum ValidationResultCodeEx
    {
        Error,
        TestError = 0
    }
}
