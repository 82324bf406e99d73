/*
 * Groups a directive line with the driver results reported for it.
 */
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.ResultInputEntities;
using System.Collections.Generic;

namespace DriversManager
{
    public class DriverResultsDirectiveLine
    {
        public DriverDirectiveLine Line { get; set; }
        public List<DriverResult> Tests { get; set; }       

        public DriverResultsDirectiveLine()
        {
            // Tests starts as an empty list, so results can be appended directly.
            Tests = new List<DriverResult>();
        }
    }
}
