/*
 * Billing figures: counts and unit prices for directive lines and for test results, plus a date.
 */
using System;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResultCalculationEntities
{
    public class Bill : BasicEntity, IBill
    {
        public long DirectiveLinesCount { get; set; }

        public long TestResultsCount { get; set; }

        public float DirectiveLinePrice { get; set; }

        public float TestResultPrice { get; set; }

        public DateTime  Date { get; set; }

        public double TotalPrice
        {
            // Computed on every read, never stored: 10 lines at 2.5 plus 4 results at 1.0 gives
            // 29.
            get { return DirectiveLinesCount*DirectiveLinePrice + TestResultsCount*TestResultPrice; }
        }
    }
}
