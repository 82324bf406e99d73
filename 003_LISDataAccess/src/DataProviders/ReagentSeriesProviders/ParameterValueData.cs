/*
 * Pairs a parameter, identified by a Guid, with its value held as text.
 */
using System;

namespace LISDataAccess.DataProviders.ReagentSeriesProviders
{
    public class ParameterValueData
    {
        public Guid ParameterId { get; set; }

        public string Value { get; set; }
    }
}
