/*
 * One point of a dynamic study: time taken, optional numeric value and display text.
 */
using System;

namespace LISDataAccess.Entities.TestEntities
{
	/// <summary>
	/// 1 значение динамического исследования
	/// </summary>
	public class DynamicTestResult
	{
        public DateTime Time { get; set; }
        public double? DoubleValue { get; set; }
		public string DisplayValue { get; set; }
	}
}
