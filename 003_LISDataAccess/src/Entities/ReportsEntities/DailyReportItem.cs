namespace LISDataAccess.Entities.ReportsEntities {
	#region + Using +

	using Enums;

	#endregion

	/// <summary>
	/// A minimal daily report row: patient, test and result text.
	/// </summary>
	public class DailyReportItem {
		public long IdTestResult { get; set; }

		/// <summary>Фамилия пациента</summary>
		public string PatientName1 { get; set; }
		/// <summary>Имя пациента</summary>
		public string PatientName2 { get; set; }
		/// <summary>Отчество пациента</summary>
		public string PatientName3 { get; set; }

		/// <summary>Название исследования</summary>
		public string TestName { get; set; }
		/// <summary>Результат исследования</summary>
		public string TestResult { get; set; }
		/// <summary>Id пациента</summary>
		public long IdPatient { get; set; }
		/// <summary>Кодовое обозначение исследования</summary>
		public string TestCode { get; set; }
	}

	/// <summary>
	/// A patient sample row that links directive, directive line, sample and biomaterial;
	/// TestResultsItem extends it.
	/// </summary>
	public class SampingItem {
		public long IdPatient { get; set; }

		/// <summary>Фамилия пациента</summary>
		public string PatientName1 { get; set; }
		/// <summary>Имя пациента</summary>
		public string PatientName2 { get; set; }
		/// <summary>Отчество пациента</summary>
		public string PatientName3 { get; set; }
		/// <summary>Внешний номер пациента</summary>
		public string PatientExternalNum { get; set; }

		//- DIRECTIVE -//

		public long IdDirective { get; set; }
		public string AdditionalData { get; set; }

		//- DIRECTIVELINE -//

		public long IdDirectiveline { get; set; }

		//- SAMPLE -//

		public long IdSample { get; set; }
		public string SampleBarcode { get; set; }

		//- BIOMATERIAL -//

		public string BiomaterialName { get; set; }
	}
}
