/*
 * Carries the data for one sampling line of a directive. That covers the patient, directive id and
 * barcode, reference values, default and allowed biomaterial types and a method compatibility id.
 * All members are plain properties with no change events.
 */
using System.Collections.Generic;

using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.SamplingEntities
{
    /// <summary>
    /// Указывает строка лабораторного исследования, связанная с какой-либо пробиркой для отбора
    /// </summary>
    public class SamplingLine : DirectiveLineBase
    {
        /// <summary>
        /// Starts with an empty list so callers can add without a null check, though the public
        /// setter can still replace it.
        /// </summary>
        public SamplingLine()
        {
            AvailableBiomaterialTypes = new List<BiomaterialTypeSelection>();
        }

        public IEnumerable<IRefCharResultTypeValue> RefCharValues { get; set; }

        public PersonMini Patient { get; set; }

        public long IdDirective { get; set; }

        public string DirectiveBarcode { get; set; }

        public long? IdDefaultBiomaterialType { get; set; }

        public long? IdMethodCompatibility { get; set; }

        public List<BiomaterialTypeSelection> AvailableBiomaterialTypes { get; set; }
    }
}
