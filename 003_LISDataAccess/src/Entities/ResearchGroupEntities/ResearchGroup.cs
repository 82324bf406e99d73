/*
 * Research group entity; all of its data and behaviour come from NameDescriptionEntity.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResearchGroupEntities
{
    public class ResearchGroup : NameDescriptionEntity, IResearchGroup
    {
    }
}
