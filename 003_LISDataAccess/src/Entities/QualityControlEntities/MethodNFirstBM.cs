/*
 * A method record that also carries the id of a first biomaterial.
 */
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class MethodNFirstBM : MethodNameData
    {
        public long IdFirstBiomaterial { get; set; }
    }
}
