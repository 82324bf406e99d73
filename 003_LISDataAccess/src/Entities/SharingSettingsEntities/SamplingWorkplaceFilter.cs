/*
 * Uses only the group and research exclusion filters, adding no members.
 */
namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class SamplingWorkplaceFilter : GRWorkplaceFilter
  {
  }
}
