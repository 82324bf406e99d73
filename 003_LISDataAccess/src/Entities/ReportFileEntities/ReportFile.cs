namespace LISDataAccess.Entities.ReportFileEntities {
	#region + Using +

	using Base;
	using Enums;
	using ResourceEntities;
	using Utilities.Helpers;

	#endregion

	/// <summary>Отчет</summary>
	public class ReportFile : NameEntity, IReportFile, IResourceFile {
		/// <summary>Файл ресурса</summary>
		public Resource ResourceFile { get; set; }
		/// <summary>Является ли файл из системным или пользовательским</summary>
		public bool IsSystem { get; set; }
		/// <summary>Системное имя файла, если работаем с системными файлами</summary>
		public string SystemName { get; set; }
		/// <summary>Тип отчета</summary>
		public ReportType Type { get; set; }
		/// <summary>
		/// ResourceFile always starts out non-null, so new reports can fill in resource fields
		/// directly.
		/// </summary>
		public ReportFile() {
			ResourceFile = new Resource();
		}
	}
}
