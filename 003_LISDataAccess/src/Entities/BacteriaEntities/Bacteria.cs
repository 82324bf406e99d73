/*
 * Full bacteria record that adds a code and a description to the listed id-and-name form.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities
{
    public class Bacteria : BacteriaListed, ICodedEntity, IDescriptionEntity
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
