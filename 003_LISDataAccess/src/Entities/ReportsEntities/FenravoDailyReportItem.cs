/*
 * Flat row for a daily test-results report: patient names, number and id, test name and result,
 * directive text, sample barcode and sampling date, biomaterial id and names, and department text.
 * It holds only settable properties with no logic.
 */
namespace LISDataAccess.Entities.ReportsEntities {
	#region + Using +

	using System;
	using Enums;

	#endregion

	public class FenravoDailyReportItem {

		public long IdTestResult { get; set; }
		/// <summary>Фамилия пациента</summary>
		public string PatientName1 { get; set; }
		/// <summary>Имя пациента</summary>
		public string PatientName2 { get; set; }
		/// <summary>Отчество пациента</summary>
		public string PatientName3 { get; set; }
		/// <summary>Внешний номер пациента</summary>
		public string PatientNum { get; set; }

		/// <summary>Название исследования</summary>
		public string TestName { get; set; }

		/// <summary>Результат исследования</summary>
		public string TestResult { get; set; }
		/// <summary>Id пациента</summary>
		public long IdPatient { get; set; }

		public string DirectiveAdditionalData { get; set; }
		public string Sample_Barcode { get; set; }
		public DateTime SamplingDate { get; set; }
		public long DirectiveLine_IdBiomaterialType { get; set; }
		public string DirectiveLine_BiomaterialType { get; set; }
		public string DirectiveLine_BiomaterialTypeFullName { get; set; }
		/// <summary>
		/// ReadyDate is a string here, unlike SamplingDate, so it holds text as given rather than a
		/// DateTime value.
		/// </summary>
		public string ReadyDate { get; set; }
		public string DepartmentDesc { get; set; }
	}
}
