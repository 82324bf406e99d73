/*
 * Report row for one test result, adding research, group, method and test ids, test texts, result
 * strings, ready date, ordering and result type to the patient, directive, sample and biomaterial
 * fields of SampingItem.
 */
namespace LISDataAccess.Entities.ReportsEntities {
	#region + Using +

	using System;

	using Enums;

	#endregion

	/// <summary>
	/// Элемент представления: Паспорт окса
	/// </summary>
	public class TestResultsItem : SampingItem {
		//- TESTRESULT -//

		public long IdTestResult { get; set; }

		public string SampleComments { get; set; }

		//## Research

		public long IdResearch { get; set; }

		//## Research Group

		public long IdResearchGroup { get; set; }

		//## Method

		public long IdMethod { get; set; }

		//## TEST

		public long IdTest { get; set; }
		public string TestName { get; set; }
		public string TestDescription { get; set; }

		public string TestResult { get; set; }
		public string TestResultValue { get; set; }
		public DateTime ReadyDate { get; set; }

		/// <summary>
		/// Write-only: assigning the integer casts it to ResultType, whose own setter is private;
		/// no check is made that the value is a defined member.
		/// </summary>
		public int ResultTypeInt {
			set { ResultType = (ResultType)value; }
		}

		public ResultType ResultType { get; private set; }
		public long Order { get; set; }
		public int TestType { get; set; }
		public string TestCode { get; set; }

	}
}
