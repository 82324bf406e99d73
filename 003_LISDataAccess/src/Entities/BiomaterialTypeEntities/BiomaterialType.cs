/*
 * Full biomaterial type record with name, description and code. Its place in the tree comes from a
 * nullable parent id and a has-children flag, and it also holds a temporary sterilization flag.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
    public class BiomaterialType : Base.NameDescriptionEntity, IBiomaterialTypeEx, ICodedEntity
    {
        public BiomaterialType() { }
        public BiomaterialType(string name) : this()
        {
            Name = name;
        }

        public string Code { get; set; }

        public bool HasChildren { get; set; }

        public long? IdParent { get; set; }
        public bool IsTempSterilization { get; set; }
    }
}
