namespace LISDataAccess.Entities.ReportsEntities {
	#region + Using +

	using System;
	using Enums;

	#endregion

	/// <summary>
	/// Элемент представления: Отчет по результатам исследований за день
	/// </summary>
	public class DailyReportDataItem {
		//## TestResult

		public long IdTestResult { get; set; }

		/// <summary>Фамилия пациента</summary>
		public string PatientName1 { get; set; }
		/// <summary>Имя пациента</summary>
		public string PatientName2 { get; set; }
		/// <summary>Отчество пациента</summary>
		public string PatientName3 { get; set; }
		/// <summary>Внешний номер пациента</summary>
		public string PatientNum { get; set; }

		/// <summary>Кодовое обозначение исследования</summary>
		public string TestCode { get; set; }
		/// <summary>Название исследования</summary>
		public string TestName { get; set; }

		/// <summary>Результат исследования</summary>
		public string TestResult { get; set; }

		//- Directive -//

		/// <summary>Id пациента</summary>
		public long IdPatient { get; set; }

		/// <summary>Id пробы</summary>
		public long IdSample { get; set; }
		/// <summary>К кому, зачем, номер</summary>
		public string DirectiveAdditionalData { get; set; }

		//- Sample -//

		/// <summary>Штрихкод</summary>
		public string Sample_Barcode { get; set; }
		/// <summary>Положение в держателе</summary>
		public string Sample_Locus { get; set; }
		/// <summary>Положение в держателе</summary>
		public string Sample_LocusText { get; set; }
		/// <summary>Дата отбора</summary>
		public DateTime SamplingDate { get; set; }

		//- DirectiveLine -//

		/// <summary>Id биоматериала</summary>
		public long DirectiveLine_IdBiomaterialType { get; set; }
		/// <summary>Биоматериал</summary>
		public string DirectiveLine_BiomaterialType { get; set; }
		/// <summary>Биоматериал: полное название</summary>
		public string DirectiveLine_BiomaterialTypeFullName { get; set; }

		/// <summary>Дата готовности</summary>
		public DateTime ReadyDate { get; set; }

		//- Research -//

		public long IdResearch { get; set; }

		//- Research Group -//

		public long IdResearchGroup { get; set; }

		//- Method -//

		public long IdMethod { get; set; }

		//- Directive -//

		public long IdDirective { get; set; }

		//- Department -//

		public long IdDepartment { get; set; }

		//- Research -//

		/// <summary>
		/// Название исследования
		/// </summary>
		public string ResearchName { get; set; }
		/// <summary>
		/// Описание исследования
		/// </summary>
		public string ResearchDescription { get; set; }

		//- Method -//

		/// <summary>
		/// Название метода
		/// </summary>
		public string MethodName { get; set; }
		/// <summary>
		/// Описание метода
		/// </summary>
		public string MethodDescription { get; set; }

		//- TEST -//

		/// <summary>
		/// Id показателя
		/// </summary>
		public long IdTest { get; set; }

		//- Research Group -//

		/// <summary>
		/// Название группы исследований
		/// </summary>
		public string ResearchGroupName { get; set; }
		/// <summary>
		/// Описание группы исследования
		/// </summary>
		public string ResearchGroupDescription { get; set; }

		/// <summary>
		/// Расширенное название показателя для использования при печати
		/// </summary>
		public string TestDescription { get; set; }

		/// <summary>
		/// Название подразделения
		/// </summary>
		public string DepartmentName { get; set; }
		/// <summary>
		/// Описание подразделения
		/// </summary>
		public string DepartmentDescription { get; set; }

		//- DirectiveLine -//

		/// <summary>
		/// Id строки в направлении
		/// </summary>
		public long IdDirectiveline { get; set; }

		//- METHOD DEVICE -//
		public long IdDevice { get; set; }
		/// <summary>
		/// Device and model of the method that produced the result.
		/// </summary>
		public string DeviceName { get; set; }
		public long IdDeviceModel { get; set; }
		public string DeviceModelName { get; set; }

		//- Customer Department-//

		/// <summary>Название отделения-заказчика</summary>
		public string CustomerDepartmentName { get; set; }
		/// <summary>Код отделения-заказчика</summary>
		public string CustomerDepartmentCode { get; set; }

		//- Payment Category -//

		/// <summary>Название категории оплаты направления</summary>
		public string PaymnetCategoryName { get; set; }
		/// <summary>Код категории оплаты направления</summary>
		public string PaymentCategoryCode { get; set; }

		//- PATIENT -//
		public DateTime? PatientBirthDay { get; set; }
		/// <summary>
		/// The setter is private, so the sex is set only through PatientSexInt, which casts the
		/// stored integer unchecked; a value outside Sex still gets stored.
		/// </summary>
		public Sex PatientSex { get; private set; }

		/// <summary>
		/// A write-only property used to feed the integer sex code into PatientSex.
		/// </summary>
		public int PatientSexInt {
			set { PatientSex = (Sex)value; }
		}
		public string DirectiveBarcode { get; set; }
		/// <summary>
		/// Sort position of the research, in the same way as ResearchList.Order.
		/// </summary>
		public long ResearchOrder { get; set; }
		public string User { get; set; }
	}
}
