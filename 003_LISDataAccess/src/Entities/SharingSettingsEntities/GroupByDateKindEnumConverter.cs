/*
 * Hands GroupByDateKind to the base converter, so its values convert through localization.
 */
using LISDataAccess.Converters;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class GroupByDateKindEnumConverter : LocalizedEnumConverter
  {
    public GroupByDateKindEnumConverter() : base(typeof(GroupByDateKind))
    {
    }
  }
}
