/*
 * Holds per-test quality-control parameters as four float values with the linked TestList;
 * TestName returns that test's name, or null when no test is linked.
 */
namespace LISDataAccess.Entities.QualityControlEntities {
	#region + Using +

	using Base;

	using Entities.TestEntities;

	using Localization;

	#endregion + Using +

	public class AnalytParams : BasicEntity, IAnalytParams {
		/// <summary>
		/// Показатель
		/// </summary>
		public TestList Test { get; set; }
		public float CVi { get; set; }
		public float CVg { get; set; }
		public float CV { get; set; }
		public float B { get; set; }

		public string TestName {
			get { return Test == null ? null : Test.Name; }
		}
	}
}
