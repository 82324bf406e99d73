/*
 * Summary of a reagent series: expiry date, method id and name, and an active flag.
 */
namespace LISDataAccess.Entities.ReagentSeriesEntities {
	using System;
	using Base;

	public class ReagentSeriesLite : NameEntity {
		public DateTime BestBefore { get; set; }
		public long IdMethod { get; set; }
		public string MethodName { get; set; }

		public bool IsActive { get; set; }

	}
}
