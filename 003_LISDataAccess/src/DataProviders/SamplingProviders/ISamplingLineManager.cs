/*
 * Contract that saves SamplingLine sequences keyed by a PowerCollections Pair and validates Sample
 * sequences into ValidationResult items.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.SampleEntities;
using LISDataAccess.Entities.SamplingEntities;
using LISDataAccess.Enums;
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace LISDataAccess.DataProviders.SamplingProviders
{
    public interface ISamplingLineManager : IResultDataProvider
    {
        /// <summary>
        /// Each dictionary key pairs one Sample with one IPerson.
        /// </summary>
        void Save(IDictionary<Pair<Sample, IPerson>, IEnumerable<SamplingLine>> entities);
        IEnumerable<ValidationResult> Validate(IEnumerable<Sample> samples);
    }
}
