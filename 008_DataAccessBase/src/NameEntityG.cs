/*
 * Named entity keyed by a Guid, where Guid.Empty marks it as new.
 */
using System;

namespace DataAccessBase
{
    public class NameEntityG : NameEntity<Guid>
    {
    }
}
