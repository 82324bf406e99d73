/*
 * Pairs one selected interval value with the reference intervals it may be chosen from; the list
 * is created once in the constructor, cannot be replaced from outside, and raises collection
 * change events, while Value is a plain property.
 */
using System.Collections.ObjectModel;
using LISDataAccess.Entities.ResultTypeEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.TestRefValueEntities
{
    public class TestRefValue : NotifyPropertyChanged
    {
        public TestRefValue()
        {
            RefValues = new ObservableCollection<IResultTypeIntervalValue>();
        }
        public ObservableCollection<IResultTypeIntervalValue> RefValues { get; private set; }

        public IResultTypeIntervalValue Value { get; set; }
    }
}
