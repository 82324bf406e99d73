namespace LISDataAccess.Entities.TestEntities
{
	/// <summary>
	/// Элемент списка тестов отображаемых для динамического исследования
	/// </summary>
	public class DynamicTestList : TestList
	{
		/// <summary>
		/// Number of results for this test shown in the dynamic view.
		/// </summary>
		public int ResultsCount { get; set; }
        public string MeasureUnit { get; set; }
	}
}
