/*
 * Contract for an entity carrying a settable Guid in Gid.
 */
using System;

namespace DataAccessBase
{
    public interface IGuidEntity
    {
        Guid Gid { get; set; }
    }
}
