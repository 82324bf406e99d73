/*
 * Builds the daily report's data filter. On top of the group, research and method exclusions from
 * its base, it adds an equality filter on the department id and an exclusion list of test ids, and
 * registers both in FilterValues. New and changed settings take the same path: the base applies
 * its lists first, then ApplySettings fills the two added filters. The settings must be a
 * DailyReportSettings, or the cast throws.
 */
using System.Linq;
using DataAccessBase.DataFilters;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class DailyReportDataFilter : GRMWorkplaceFilter
  {
    readonly EqualsFilterValue<long> _filterByDepartment;

    readonly ContainsLongFilterValue _workplaceFilterByTest;

    public ContainsLongFilterValue WorkplaceFilterByTest
    {
      get { return _workplaceFilterByTest; }
    }

    public DailyReportDataFilter()
    {
      _filterByDepartment = new EqualsFilterValue<long> { PropertyName = "filterByDepartment" };
      FilterValues.Add(_filterByDepartment);
      _workplaceFilterByTest = new ContainsLongFilterValue { PropertyName = "workplaceFilterByTest", NotContains = true };
      FilterValues.Add(_workplaceFilterByTest);
    }

    public override void ApplyNewSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyNewSettings(workplaceSettings);
      ApplySettings(workplaceSettings);
    }

    public override void ApplyChangedSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyChangedSettings(workplaceSettings);
      ApplySettings(workplaceSettings);
    }

    void ApplySettings(IWorkplaceFilterSettings workplaceSettings)
    {
      var settings = (DailyReportSettings)workplaceSettings;

      _filterByDepartment.Value = settings.IdDepartment;
      _workplaceFilterByTest.Items.Clear();
      // Test ids of every method are flattened into one list; entries with TestIds {1, 2} and {3}
      // give 1, 2, 3.
      _workplaceFilterByTest.Items.AddRange(settings.FilterByTests.SelectMany(o => o.TestIds));
    }
  }
}
