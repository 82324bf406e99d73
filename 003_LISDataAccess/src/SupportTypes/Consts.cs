/*
 * Setting keys; CommonUserSettings is the key used to load and save per-user settings.
 */
namespace LISDataAccess.SupportTypes
{
	public class Consts
	{
		public const string ReportPrinterSettings = "ReportPrinterSettings";
		public const string BarcodePrinterSettings = "BarcodePrinterSettings";
		public const string CommonUserSettings = "CommonUserSettings";


	}
}
