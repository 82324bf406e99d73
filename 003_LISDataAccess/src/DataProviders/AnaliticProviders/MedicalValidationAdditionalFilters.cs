/*
 * Holds two optional extra filters for medical validation.
 */
using System;
using DataAccessBase.DataFilters;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public class MedicalValidationAdditionalFilters
    {
        public IFilterValue DirectiveFilter { get; set; }

        public long? BiomaterialTypeIdFilter { get; set; }

        /// <summary>
        /// True when either filter is set; only null is checked, so any filter object counts.
        /// </summary>
        public Boolean Any => DirectiveFilter != null || BiomaterialTypeIdFilter.HasValue;
    }
}
