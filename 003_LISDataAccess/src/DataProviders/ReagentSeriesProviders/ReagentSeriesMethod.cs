/*
 * Method records for reagent series, each with an id, a name and an auto-calculation
 * configuration, plus a wrapper that holds an array of them.
 */
using LISDataAccess.Entities.AutoCalcEntities.Configuration;

namespace LISDataAccess.DataProviders.ReagentSeriesProviders
{
    public class ReagentSeriesMethod
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public AutoCalcConfiguration AutoCalcConfiguration { get; set; }
    }

    public class ReagentSeriesMethods
    {
        public ReagentSeriesMethod[] Methods { get; set; }
    }
}
