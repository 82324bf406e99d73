/*
 * Container for printing a referral: the per-line patient and method data, plus the biomaterial
 * requirements listed with it.
 */
using System.Collections.Generic;

namespace LISDataAccess.Entities.PreanaliticEntities.DirectivePaper
{
    public class DirectivePaper
    {
        public IEnumerable<DirectivePaperData> Data
        {
            get; set;
        }

        public IEnumerable<DirectivePaperRequirements> Requirements
        {
            get; set;
        }
    }
}
