/*
 * Result value text paired with its measure unit.
 */
namespace LISDataAccess.Entities.ResultInputEntities
{
    public class UnifiedResultValue
    {
        public string Value { get; set; }

        public string MeasureUnit { get; set; }
    }
}
