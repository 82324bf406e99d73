/*
 * Full antibiotic record: a long key, name and description, plus a code and a sort order.
 */
using System.ComponentModel.DataAnnotations;
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities.AntibioticEntities
{
    public class Antibiotic : NameDescriptionEntity<long>, ICodedEntity, IAntibiotic, IOrderedEntity
    {
        public string Code { get; set; }
        public int Order { get; set; }
    }
}
