/*
 * Holds per-user settings as a lazily loaded instance that the shared setting provider reads and
 * saves for the current user under the CommonUserSettings key.
 */
using DataAccessBase.DataFilters;
using LISDataAccess.DataProviders.SharedSettingProviders;
using Utilities.Extensions;

namespace LISDataAccess.SupportTypes
{
	public class CommonUserSettings
	{
		private static CommonUserSettings _instance;
		private static readonly ISharedSettingProvider Manager = ExtensionsManager.GetModule<ISharedSettingProvider>();

		public static CommonUserSettings Instance
		{
			// The value is cached after the first load, so it reflects whichever user was current
			// at that moment until Instance is reassigned.
			get { return _instance ?? (_instance = Manager.GetByCurrentUser<CommonUserSettings>(Consts.CommonUserSettings)); }
			set
			{
				_instance = value;
				Manager.SaveByCurrentUser(_instance, Consts.CommonUserSettings);
			}
		}

		public bool ShowOnlyMyDepartmentDirectivelines { get; set; }
		public bool GroupAliquotsInWorklist { get; set; }

		public CommonUserSettings()
		{
			ShowOnlyMyDepartmentDirectivelines = false;
			GroupAliquotsInWorklist = true;
		}

		public static CommonUserSettings Copy()
		{
			return Utilities.Helpers.CloneObjectHelper.Clone(Instance);
		}
	}
}
