/*
 * Uses only the group and research exclusion filters it inherits.
 */
namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class ValidationWorkplaceFilter : GRWorkplaceFilter
  {
  }
}
