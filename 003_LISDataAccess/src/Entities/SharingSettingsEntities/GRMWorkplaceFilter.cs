/*
 * Adds an exclusion filter on IdMethod to the group and research filters of its base. Whether
 * settings are new or changed, the base lists are refreshed first, then the method list is
 * replaced with the settings' FilterByMethods.
 */
using DataAccessBase.DataFilters;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class GRMWorkplaceFilter : GRWorkplaceFilter
  {
    readonly ContainsLongFilterValue _workplaceFilterByMethod;

    public ContainsLongFilterValue WorkplaceFilterByMethod
    {
      get { return _workplaceFilterByMethod; }
    }

    public GRMWorkplaceFilter()
    {
      _workplaceFilterByMethod = new ContainsLongFilterValue {PropertyName = "IdMethod", NotContains = true};
      FilterValues.Add(_workplaceFilterByMethod);
    }

    public override void ApplyNewSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyNewSettings(workplaceSettings);
      // The settings must be GRMTWorkplaceSettings or a subtype; any other type makes this cast
      // throw.
      var gmtWorkplaceSettings = (GRMTWorkplaceSettings) workplaceSettings;
      _workplaceFilterByMethod.Items.Clear();
      _workplaceFilterByMethod.Items.AddRange(gmtWorkplaceSettings.FilterByMethods);
    }

    public override void ApplyChangedSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyChangedSettings(workplaceSettings);
      var gmtWorkplaceSettings = (GRMTWorkplaceSettings) workplaceSettings;
      _workplaceFilterByMethod.Items.Clear();
      _workplaceFilterByMethod.Items.AddRange(gmtWorkplaceSettings.FilterByMethods);
    }
  }
}
