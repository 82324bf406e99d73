/*
 * Holds laboratory-wide settings as one lazily loaded shared instance. The shared setting provider
 * is resolved once, when the type is first used, and is used for both reading and writing.
 */
using LISDataAccess.DataProviders.SharedSettingProviders;
using Utilities.Extensions;

namespace LISDataAccess.SupportTypes
{
	public class CommonSharedSettings
	{
		private static CommonSharedSettings _instance;

		
		private static readonly ISharedSettingProvider Manager = ExtensionsManager.GetModule<ISharedSettingProvider>();
		public static CommonSharedSettings Instance
		{
			// The first read loads the stored object; later reads reuse the cached one.
			get { return _instance ?? (_instance = Manager.GetSingle<CommonSharedSettings>()); }
			set
			{
				_instance = value;
				// Assigning replaces the cache and saves it at once.
				Manager.SaveSingle(_instance);
			}
		}
		/// <summary>
		/// конструктор для сериализации
		/// </summary>
		public CommonSharedSettings()
		{
			FileServerIpAddress = "localhost";
			FileServerPort = 21;
		}

		/// <summary>
		/// Copies all four properties from clone; a null clone throws.
		/// </summary>
		public CommonSharedSettings(CommonSharedSettings clone)
		{
			FileServerIpAddress = clone.FileServerIpAddress;
			FileServerPort = clone.FileServerPort;
			LabName = clone.LabName;
			LabAddress = clone.LabAddress;
		}

		public string LabName { get; set; }
		public string LabAddress { get; set; }
		public string FileServerIpAddress { get; set; }
		public int FileServerPort { get; set; }
	}
}
