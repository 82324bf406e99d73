/*
 * Contract for an entity exposing a settable DateTime CreatedOn value.
 */
using System;

namespace DataAccessBase
{
    public interface ICreatedOnEntity
    {
        DateTime CreatedOn { get; set; }
    }
}
