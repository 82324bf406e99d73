/*
 * Generic base for result input presenters. It creates the input control wired back to itself,
 * serialises default common settings to XML, and caches per-module user settings and shared common
 * settings read through the shared setting provider. GetUserSettings is the main path: it gets the
 * common settings for the requested version and loads user settings for the module on first use.
 * Whenever the cached user settings carry a different version, it merges them with the common
 * settings through the subclass's MergeSettings and stamps the new version. Both caches belong to
 * one presenter instance and are never emptied.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LISDataAccess.DataProviders.SharedSettingProviders;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public abstract class ResultInputPresenterBase<TControl, TUserSettings, TCommonSettings> : IResultInputPresenter
        where TControl : class, IResultInputControl, new()
        where TUserSettings : IResultInputSettings, new()
        where TCommonSettings : IResultInputSettings, new()
    {
        public abstract string InputType { get; }

        public abstract string Name { get; }

        public abstract bool CanEditSettings { get; }

        public IResultInputControl Create()
        {
            var control = new TControl
            {
                Presenter = this,
            };
            
            return control;
        }

        public virtual string GetDefaultCommonSettings()
        {
            using (var textWriter = new StringWriter())
            {
                // A freshly built TCommonSettings is serialised, so the default text is whatever
                // its parameterless constructor sets.
                CommonSettingsSerializer.Serialize(textWriter, new TCommonSettings());
                return textWriter.ToString();
            }
        }

        public abstract IResultInputEditSettingsViewModel CreateEditSettingsViewModel(string settings, IEnumerable<Test> associatedTests);

        /// <summary>
        /// The base version returns null; overrides supply a result from the settings text and
        /// tests.
        /// </summary>
        public virtual string Validate(string settings, IEnumerable<Test> associatedTests)
        {
            return null;
        }

        public virtual IEnumerable<ResearchTest> GetTest4AutoAssign(IEnumerable<ResearchTest> researchTests)
        {
            return null;
        }

        public void SaveUserSettings(TUserSettings userSettings, long idMethodInputModule)
        {
            DataAccess.GetDataProvider<ISharedSettingProvider>().SaveToInputModuleAndCurrentUser(userSettings, idMethodInputModule);
            // Replaces any cached entry, so the next GetUserSettings for this module returns this
            // object without reading it again.
            userSettingsDict[idMethodInputModule] = userSettings;
        }

        public TUserSettings GetUserSettings(long idMethodInputModule, long idCommonSettings, int moduleSettingsVersion)
        {
            // Common settings are resolved first because both a first load and a version merge
            // need them.
            TCommonSettings commonSettings = GetCommonSettings(idCommonSettings, moduleSettingsVersion);

            if (!userSettingsDict.ContainsKey(idMethodInputModule))
            {
                LoadUserSettings(idMethodInputModule, commonSettings, moduleSettingsVersion);
            }

            TUserSettings userSettings = userSettingsDict[idMethodInputModule];

            // For example, cached user settings at version 3 with the module at version 4 are
            // merged again and restamped as 4; equal versions skip the merge.
            if (userSettings.Version != moduleSettingsVersion)
            {
                MergeSettingsInternal(userSettings, commonSettings, moduleSettingsVersion);
            }

            return userSettings;
        }

        private TCommonSettings GetCommonSettings(long idCommonSettings, int moduleSettingsVersion)
        {
            TCommonSettings commonSettings;
            // The cache is used only when the stored copy already has the requested version;
            // otherwise the settings are read again by id.
            if (!commonSettingsDict.TryGetValue(idCommonSettings, out commonSettings) || commonSettings.Version != moduleSettingsVersion)
            {
                commonSettings = DataAccess.GetDataProvider<ISharedSettingProvider>().GetById<TCommonSettings>(idCommonSettings);
            }

            // Stamped with the requested version, so a later call with the same version reuses
            // this copy.
            commonSettings.Version = moduleSettingsVersion;
            commonSettingsDict[idCommonSettings] = commonSettings;

            return commonSettings;
        }

        private void LoadUserSettings(long idMethodInputModule, TCommonSettings commonSettings, int moduleSettingsVersion)
        {
            TUserSettings userSettings = DataAccess.GetDataProvider<ISharedSettingProvider>().GetByInputModuleAndCurrentUser<TUserSettings>(idMethodInputModule);

            MergeSettingsInternal(userSettings, commonSettings, moduleSettingsVersion);

            // Add rather than the indexer: this runs only when the key is absent, and a duplicate
            // key would throw.
            userSettingsDict.Add(idMethodInputModule, userSettings);
        }

        protected abstract void MergeSettings(TUserSettings userSettings, TCommonSettings commonSettings);

        private void MergeSettingsInternal(TUserSettings userSettings, TCommonSettings commonSettings, int moduleSettingsVersion)
        {
            MergeSettings(userSettings, commonSettings);

            // The version is set after merging, so GetUserSettings skips merging until the module
            // version changes.
            userSettings.Version = moduleSettingsVersion;
        }

        private readonly Dictionary<long, TUserSettings> userSettingsDict = new Dictionary<long, TUserSettings>();

        private readonly Dictionary<long, TCommonSettings> commonSettingsDict = new Dictionary<long, TCommonSettings>();

        /// <summary>
        /// A static field is one per closed generic type, so presenters with the same three type
        /// arguments share one serialiser.
        /// </summary>
        protected static readonly XmlSerializer CommonSettingsSerializer = new XmlSerializer(typeof(TCommonSettings));
    }
}
