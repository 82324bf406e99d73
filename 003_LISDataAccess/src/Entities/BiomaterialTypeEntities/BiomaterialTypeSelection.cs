/*
 * Biomaterial type with a code, used for selection lists.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
    public class BiomaterialTypeSelection : BiomaterialTypeListed, ICodedEntity
    {
        public string Code { get; set; }

        public override string ToString()
        {
            // Name "Blood" with code "B1" shows as "Blood (B1)"; a null code shows just "Blood".
            return $"{Name}{(Code == null ? "" : $" ({Code})")}";
        }
    }
}
