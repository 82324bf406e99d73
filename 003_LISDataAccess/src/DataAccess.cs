using System;
using DataAccessBase.DataFilters;
using LISDataAccess.DataProviders;
using LISDataAccess.SupportTypes;
using Utilities.Extensions;

namespace LISDataAccess
{
	/// <summary>
	/// Static entry point of the data layer: every call goes through a provider resolved from
	/// ExtensionsManager, so nothing here holds state of its own except the department filter.
	/// </summary>
	public static class DataAccess
	{
		public static UserInfoBase CurrentUser
		{
			// Resolved on every read, so the result follows whatever the login provider reports at
			// that moment rather than a value cached here.
			get { return GetDataProvider<ILoginDP>().GetCurrentUser(); }
		}

		/// <summary>ToMM - Соответствует "Type of manual input" в справочнике ENUM при установлении соедтинения с Sysmex XT-1800i</summary>
		public const string ManualInputType = "{72019D78-872C-4e30-A2F9-FBD97443F85D}";

		#region SysSchemeEntities
		/// <summary>Systemname для характеристики "Пол" в справочнике Characters.</summary>
		public const string SexRefCharSystemName = "{94A74488-DDFE-429f-9532-7689DC870C48}";

		/// <summary>Systemname для пола "Мужской" в справочнике Sex.</summary>
		public const string MaleSexSystemName = "{95950C23-39E5-4b00-B52A-BEEB4FF32DFF}";

		/// <summary>Systemname для пола "Женский" в справочнике Sex.</summary>
		public const string FemaleSexSystemName = "{3F9A8DAF-20D1-4dd0-BBA9-ED4BAFF1A41D}";

		/// <summary>Systemname для перечисляемого значения "No results" в справочнике PredefinedResults.</summary>
		public const string NoResultsEnumSystemName = "{883ECCCF-BD2D-4EF0-B614-5F0B4F0C1ACB}";

		/// <summary>Systemname для характеристики "Возраст" в справочнике Characters.</summary>
		public const string AgeRefCharSystemName = "{0469ECC5-182F-46df-AD38-3ACD0DDA0A9C}";

		/// <summary>Systemname для единицы измерения "Дней" в справочнике MeasureUnits.</summary>
		public const string DaysAgeMeasureUnitSystemName = "{6E3C6B99-6BD1-4312-A0D3-AB9D4B6C4FB6}";

		/// <summary>Systemname для единицы измерения "Лет" в справочнике MeasureUnits.</summary>
		public const string YearAgeMeasureUnitSystemName = "{BE4D47FC-8183-43D8-B423-AA73606C6012}";

		/// <summary>Systemname для единицы измерения "Недель" в справочнике MeasureUnits.</summary>
		public const string WeekAgeMeasureUnitSystemName = "{D9C5606E-CBFA-4FDB-85BA-763C24F2D56E}";

		/// <summary>Systemname для единицы измерения "Месяцев" в справочнике MeasureUnits.</summary>
		public const string MonthAgeMeasureUnitSystemName = "{3F737EC8-60E6-4BC7-B284-56D2B53EA735}";

		/// <summary>Systemname для единицы измерения "%" (проценты) в справочнике MeasureUnits.</summary>
		public const string PercentMeasureUnitSystemName = "{68C0B569-2819-4a03-8868-2A6D397E1EFC}";

		/// <summary>Systemname для единицы измерения "Не указана" в справочнике MeasureUnits.</summary>
		public const string NoMeasureUnitSystemName = "{7611E48D-863D-4477-B93C-E4C958C1FE38}";

		/// <summary>Systemname для МИ(ЦВК) "Нет драйвера" в справочнике DeviceDrivers.</summary>
		public const string NoDeviceDriverSystemName = "{C0259177-9B96-45CE-B558-8AAD3F985E07}";

		/// <summary>Systemname для исследования "No results" в справочнике Tests.</summary>
		public const string NoResultsTestSystemName = "{89017F97-7559-40A9-BF5F-09519E10D7FE}";

		/// <summary>Systemname для исследования "PreresultsBacteriaTest" в справочнике Tests.</summary>
		public const string PreresultsBacteriaTestSystemName = "{981C77E1-C654-45D3-AC3E-AFD061EF0D2A}";

		/// <summary>Systemname для исследования "EmptyBacteriaTest" в справочнике Tests.</summary>
		public const string EmptyBacteriaTestSystemName = "{D51CE546-22E0-4F69-9E64-A1D7E1E18D37}";
		#endregion

		/// <summary>
		/// Цена проведения одного исследования. 
		/// </summary>
		public const double TestPrice = 1;

		/// <summary>
		/// Цена исследовательской услуги в леаб. скрипте. 
		/// </summary>
		public const double ResearchPrice = 5;

		/// <summary>
		/// Providers are looked up by interface type each time; T must be registered with
		/// ExtensionsManager or this call cannot yield a provider.
		/// </summary>
		public static T GetDataProvider<T>() where T : class, DataAccessBase.Providers.IResultDataProvider
		{
			return ExtensionsManager.GetModule<T>();
		}

		/// <summary>
		/// Filter whose value is read live from the current user's settings, so toggling
		/// ShowOnlyMyDepartmentDirectivelines changes the filter without rebuilding it.
		/// </summary>
		private class IsByDepartmentsFilter : EqualsFilterValue<bool>
		{
			public override bool Value
			{
				get 
				{ 
					return SupportTypes.CommonUserSettings.Instance.ShowOnlyMyDepartmentDirectivelines;
				}
			}
			public IsByDepartmentsFilter()
			{
				// Must match the filtered property name as the data provider expects it.
				PropertyName = "ByDepartment";
			}
		}

		/// <summary>
		/// One shared instance; since Value is computed on each read, sharing it across queries is
		/// fine.
		/// </summary>
		private static readonly IsByDepartmentsFilter _isByDepartmentFilter = new IsByDepartmentsFilter();
		public static EqualsFilterValue<bool> IsByDepartmentFilter
		{
			get { return _isByDepartmentFilter; }
		}

		/// <summary>
		/// Tests the given string through the helper provider without making it current; call
		/// SetConnectionString separately to switch.
		/// </summary>
		public static bool CheckConnection(string connectionString)
		{
			return GetDataProvider<IDAHelpers>().CheckConnection(connectionString);
		}

		public static void SetConnectionString(string connectionString)
		{
			GetDataProvider<IDAHelpers>().SetConnectionString(connectionString);
		}
	}

	public class PeriodData
	{
		public long Count { get; set; }
		public long Date { get; set; }
	}

	public class UserInfoBase
	{
		public long Id { get; set; }
		public long SharedId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Display key such as "42: Smith" for Id 42 and Name "Smith".
		/// </summary>
		public string FullId { get { return Id + ": " + Name; } }
	}

	public class UserInfo : UserInfoBase
	{
		public long IdDepartment { get; set; }
		public string DepartmentName { get; set; }
		public string DepartmentDescription { get; set; }
		public bool IsReserchesCanFiltredByDepartment { get; set; }
	}

	public class DeviceInfo : UserInfoBase
	{ }

	public class ServiceInfo : UserInfoBase
	{ }
}
