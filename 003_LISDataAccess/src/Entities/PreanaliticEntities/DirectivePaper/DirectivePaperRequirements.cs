using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.AnaliticEntities;
using DataAccessBase;

namespace LISDataAccess.Entities.PreanaliticEntities.DirectivePaper
{
    /// <summary>
    /// This holds one requirement text line for a printed referral.
    /// </summary>
    public class DirectivePaperRequirements : BasicEntity
    {
        /// <summary>
        /// Номер требования к биоматериалу
        /// </summary>
        public long IdRequirement
        {
            get; set;
        }

        /// <summary>
        /// Текст требования к биоматериалу
        /// </summary>
        public string RequirementText
        {
            get; set;
        }
    }
}
