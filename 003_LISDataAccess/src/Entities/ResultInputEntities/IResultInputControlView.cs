/*
 * View that exposes a parameterless NoNextFocus event.
 */
using System;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IResultInputControlView
    {
        event Action NoNextFocus;
    }
}
