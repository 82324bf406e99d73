/*
 * Typed settings contract in which Get and Save overloads address a setting of type T by name, id,
 * single instance, user, current user or input module, and deletion works by id or name. The new()
 * constraint on the single-value getters requires T to have a public parameterless constructor,
 * while GetAll, GetAllNames, Validate and the Save methods have no such constraint.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.SharingSettingsEntities;
using Wintellect.PowerCollections;

namespace LISDataAccess.DataProviders.SharedSettingProviders
{
    public interface ISharedSettingProvider : IResultDataProvider
    {
        T Get<T>(string name) where T : new();

        T GetById<T>(long id) where T : new();

        T GetSingle<T>() where T : new();

        T GetByUser<T>(long idUser, string name) where T : new();

        T GetByCurrentUser<T>(string name) where T : new();

        T GetByInputModuleAndUser<T>(long idMethodInputModule, long idUser) where T : new();

        T GetByInputModuleAndCurrentUser<T>(long idMethodInputModuler) where T : new();

        /// <summary>
        /// Returns SettingPair&lt;T&gt; items, the same type that one Save overload accepts.
        /// </summary>
        IEnumerable<SettingPair<T>> GetAll<T>();

        /// <summary>
        /// Returns PowerCollections Pair values, each made of a long and a string, for type T.
        /// </summary>
        IEnumerable<Pair<long, string>> GetAllNames<T>();

        /// <summary>
        /// Returns a bool for a name and type T.
        /// </summary>
        bool Validate<T>(string name);

        void Save<T>(SettingPair<T> setting);

        /// <summary>
        /// Overloads of Save address the setting by long id or by string name.
        /// </summary>
        void Save<T>(T setting, long id);

        void Save<T>(T setting, string name);

        void SaveSingle<T>(T setting);

        void SaveByUser<T>(T setting, long idUser, string name);

        void SaveByCurrentUser<T>(T setting, string name);

        void SaveToInputModuleAndUser<T>(T userSettings, long idMethodInputModule, long idUser);

        void SaveToInputModuleAndCurrentUser<T>(T userSettings, long idMethodInputModule);

        /// <summary>
        /// Deletion takes no type parameter, so it works by id or name alone.
        /// </summary>
        void DeleteById(long id);

        void Delete(string name);
    }
}
