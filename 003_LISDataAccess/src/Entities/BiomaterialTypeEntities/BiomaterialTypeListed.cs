/*
 * List form of a biomaterial type that keeps only the name and its tree position, given by a
 * parent id and a children flag.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.BiomaterialTypeEntities
{
    public class BiomaterialTypeListed : NameEntity, IBiomaterialTypeEx
    {
        public bool HasChildren { get; set; }

        public long? IdParent { get; set; }
    }
}
