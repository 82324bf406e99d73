/*
 * Offers two filter levels, research groups then researches, backed by the same list instances.
 */
namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class SamplingWorkplaceSettings : GRWorkplaceSettings
  {
    public SamplingWorkplaceSettings() :base()
    {
      FilterLevels = new System.Collections.IList[]
      {
        FilterByResearchGroups, FilterByResearches
      };
    }
  }
}
