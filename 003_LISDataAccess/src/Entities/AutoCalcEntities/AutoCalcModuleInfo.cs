/*
 * Describes one auto-calculation module: its id, name and description, a flag about reference
 * values, and descriptors for its input parameters and results.
 */
using System;

namespace LISDataAccess.Entities.AutoCalcEntities
{
    public class AutoCalcModuleInfo
    {
        public Guid InternalId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsRequiresRefValues { get; set; }
        public AutoCalcParameterInfo[] Parameters { get; set; }
        public AutoCalcParameterInfo[] Results { get; set; }
    }
}
