/*
 * Builds the work list filter. Besides the inherited group, research and method exclusions, it
 * carries a fixed status filter and a test exclusion list that tracks the live settings.
 * ApplyNewSettings subscribes to the settings' FilterByTests collection and to each entry's
 * TestIds, so later edits to either update the test list one change at a time without reapplying
 * settings. ApplyChangedSettings only rebuilds the list and leaves the subscriptions as they are.
 * The handlers read _settings, so they can only be wired up after ApplyNewSettings has stored it.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using DataAccessBase.DataFilters;
using LISDataAccess.SupportTypes.Workplace;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
  public class WorkListWorkplaceFilter : GRMWorkplaceFilter
  {
    readonly ContainsIntFilterValue _filterByDirectiveLineStatus;

    readonly ContainsLongFilterValue _workplaceFilterByTest;

    /// <summary>
    /// The settings whose collections are subscribed. It is null until the first ApplyNewSettings,
    /// then used to unsubscribe and to rebuild on Reset.
    /// </summary>
    WorkListWorkplaceSettings _settings;

    public ContainsLongFilterValue WorkplaceFilterByTest
    {
      get { return _workplaceFilterByTest; }
    }

    public WorkListWorkplaceFilter()
    {
      _workplaceFilterByTest = new ContainsLongFilterValue { PropertyName = "workplaceFilterByTest", NotContains = true };
      // Status codes 2, 5 and 9 are fixed here, and no settings change them.
      _filterByDirectiveLineStatus = new ContainsIntFilterValue(new [] { 2, 5, 9}  ) { PropertyName = "DlStatus" };
      FilterValues.Add(_filterByDirectiveLineStatus);
    }

    public override void ApplyNewSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyNewSettings(workplaceSettings);
      var settings = (WorkListWorkplaceSettings) workplaceSettings;
      // The settings applied before are let go first, so each list has one subscription.
      if (_settings != null)
      {
        _settings.FilterByTests.CollectionChanged -= FilterByTestsCollectionChanged;
        foreach (var f in _settings.FilterByTests)
        {
          f.TestIds.CollectionChanged -= TestIdsCollectionChanged;
        }
      }
      _settings = settings;
      settings.FilterByTests.CollectionChanged += FilterByTestsCollectionChanged;
      foreach (var f in settings.FilterByTests)
      {
        f.TestIds.CollectionChanged += TestIdsCollectionChanged;
      }
      _workplaceFilterByTest.Items.Clear();
      _workplaceFilterByTest.Items.AddRange(settings.FilterByTests.SelectMany(o => o.TestIds));
    }

    /// <summary>
    /// Add and Remove change the exclusion list in place, and Reset rebuilds it; Replace and Move
    /// leave it unchanged.
    /// </summary>
    void TestIdsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          _workplaceFilterByTest.Items.AddRange(e.NewItems.Cast<long>());
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (long id in e.OldItems)
          {
            _workplaceFilterByTest.Items.Remove(id);
          }
        break;
        case NotifyCollectionChangedAction.Reset:
          _workplaceFilterByTest.Items.Clear();
          // A Reset from clearing carries no old items, so the whole list is rebuilt from every
          // method, not only from the sender.
          _workplaceFilterByTest.Items.AddRange(_settings.FilterByTests.SelectMany(o => o.TestIds));
        break;
      }
    }

    /// <summary>
    /// Keeps per-method subscriptions in step with added or removed entries, and adds or removes
    /// the tests they already hold.
    /// </summary>
    void FilterByTestsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (var item in e.NewItems)
          {
            ((TestFilter) item).TestIds.CollectionChanged += TestIdsCollectionChanged;
            // The entry's own Add events cover only later additions, so the tests it already holds
            // are added here.
            _workplaceFilterByTest.Items.AddRange(((TestFilter) item).TestIds);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (var item in e.OldItems)
          {
            ((TestFilter)item).TestIds.CollectionChanged -= TestIdsCollectionChanged;
            foreach (long id in ((TestFilter)item).TestIds)
            {
              _workplaceFilterByTest.Items.Remove(id);
            }
          }
        break;
      }
    }

    public override void ApplyChangedSettings(IWorkplaceFilterSettings workplaceSettings)
    {
      base.ApplyChangedSettings(workplaceSettings);
      // Only a GRMTWorkplaceSettings is required here, and the new instance is not subscribed;
      // events still come from the instance stored in _settings.
      var settings = (GRMTWorkplaceSettings)workplaceSettings;
      _workplaceFilterByTest.Items.Clear();
      _workplaceFilterByTest.Items.AddRange(settings.FilterByTests.SelectMany(o => o.TestIds));
    }
  }
}
