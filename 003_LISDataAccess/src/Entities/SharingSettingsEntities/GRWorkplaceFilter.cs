/*
 * Turns workplace settings into two exclusion filters, one on IdResearchGroup over nullable ids
 * and one on IdResearch, both flagged NotContains. They sit in a shared FilterValues list that
 * subclasses extend from their constructors. ApplyNewSettings and ApplyChangedSettings replace
 * each filter's items with the settings' current lists; subclasses call them first and then fill
 * their own filters.
 */
using System.Collections.Generic;
using DataAccessBase.DataFilters;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class GRWorkplaceFilter : IWorkplaceFilter
  {
    readonly ContainsFilterValue<long?> _workplaceFilterByGroup;

    public ContainsFilterValue<long?> WorkplaceFilterByGroup
    {
      get { return _workplaceFilterByGroup; }
    }

    readonly ContainsLongFilterValue _workplaceFilterByResearch;

    public ContainsLongFilterValue WorkplaceFilterByResearch
    {
      get { return _workplaceFilterByResearch; }
    }

    readonly ICollection<IFilterValue> _filterValues;
    public ICollection<IFilterValue> FilterValues
    {
      get { return _filterValues; }
    }

    public GRWorkplaceFilter()
    {
      _workplaceFilterByGroup = new ContainsFilterValue<long?> {PropertyName = "IdResearchGroup", NotContains = true};
      _workplaceFilterByResearch = new ContainsLongFilterValue {PropertyName = "IdResearch", NotContains = true};
      // Created in the base constructor, which runs before any subclass constructor, so subclasses
      // can Add to it there.
      _filterValues = new List<IFilterValue>
      {
        _workplaceFilterByGroup, _workplaceFilterByResearch
      };
    }

    public virtual void ApplyNewSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      var settings = (GRWorkplaceSettings)workplaceSettings;

      _workplaceFilterByGroup.Items.Clear();
      _workplaceFilterByGroup.Items.AddRange(settings.FilterByResearchGroups);
      _workplaceFilterByResearch.Items.Clear();
      _workplaceFilterByResearch.Items.AddRange(settings.FilterByResearches);
    }

    public virtual void ApplyChangedSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      var settings = (GRWorkplaceSettings)workplaceSettings;
      // Clears both filters before refilling either, unlike ApplyNewSettings, but ends in the same
      // state.
      _workplaceFilterByGroup.Items.Clear();
      _workplaceFilterByResearch.Items.Clear();
      _workplaceFilterByGroup.Items.AddRange(settings.FilterByResearchGroups);
      _workplaceFilterByResearch.Items.AddRange(settings.FilterByResearches);
    }
  }
}
