/*
 * Full reagent series: the lite fields plus its XML parameter configuration and its
 * auto-calculation configuration.
 */
namespace LISDataAccess.Entities.ReagentSeriesEntities {
	using AutoCalcEntities.Configuration;
	using Configuration;
	public class ReagentSeries : ReagentSeriesLite {
		public ReagentSeriesConfiguration Configuration { get; set; }
		public AutoCalcConfiguration AutoCalcConfiguration { get; set; }
	}
}
