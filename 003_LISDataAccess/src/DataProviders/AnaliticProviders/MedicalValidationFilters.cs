/*
 * Holds medical-validation workplace filters and two hour settings.
 */
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public class MedicalValidationFilters
    {
        /// <summary>
        /// Both workplace lists start as empty arrays, so they can be enumerated before any
        /// assignment; a setter can still put null back.
        /// </summary>
        public MedicalValidationFilters()
        {
            WorkplaceFilterByGroup = new long?[0];
            WorkplaceFilterByResearch = new long[0];
        }

        public IEnumerable<long?> WorkplaceFilterByGroup { get; set; }

        public IEnumerable<long> WorkplaceFilterByResearch { get; set; }

        public int LastHours { get; set; }

        public int SinceHour { get; set; }
    }
}
