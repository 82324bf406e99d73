/*
 * Settings editor that raises SaveSettings with the settings as one string.
 */
using System;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IResultInputEditSettingsViewModel
    {
        event Action<string> SaveSettings; 
    }
}
