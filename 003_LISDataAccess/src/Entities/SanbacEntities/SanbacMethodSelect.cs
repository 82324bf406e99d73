/*
 * Named method entry with a research name and linked biomaterial type ids.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.SanbacEntities
{
    public class SanbacMethodSelect : NameEntity
    {
        public string ResearchName { get; set; }

        public long[] IdBiomaterialType { get; set; }
    }
}
