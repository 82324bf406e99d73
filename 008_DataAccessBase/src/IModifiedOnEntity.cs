/*
 * Contract for an entity exposing a settable DateTime ModifiedOn value.
 */
using System;

namespace DataAccessBase
{
    public interface IModifiedOnEntity
    {
        DateTime ModifiedOn { get; set; }
    }
}
