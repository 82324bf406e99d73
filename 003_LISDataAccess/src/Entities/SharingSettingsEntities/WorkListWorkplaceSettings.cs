/*
 * Offers three filter levels: groups, researches and methods. The per-method test filters are not
 * one of them.
 */
namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class WorkListWorkplaceSettings : GRMTWorkplaceSettings
  {
    public WorkListWorkplaceSettings() :base()
    {
      FilterLevels = new System.Collections.IList[]
      {
        FilterByResearchGroups, FilterByResearches, FilterByMethods
      };
    }
  }
}
