/*
 * Offers two filter levels, research groups then researches, sharing the base's list instances.
 */
namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class ValidationWorkplaceSettings : GRWorkplaceSettings
  {
    public ValidationWorkplaceSettings() :base()
    {
      FilterLevels = new System.Collections.IList[]
      {
        FilterByResearchGroups, FilterByResearches
      };
    }
  }
}
