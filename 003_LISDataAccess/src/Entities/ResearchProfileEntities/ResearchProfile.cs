/*
 * Adds a department and an observable method list to a research profile entry, and treats an empty
 * method list as a validation error. Any add, remove or reset on Methods raises a change
 * notification for the Methods property, so anything bound to its validation is checked again.
 */
using System.Collections.ObjectModel;
using LISDataAccess.Localization;
using Utilities.Helpers;
using LISDataAccess.Entities.Departments;
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.Entities.ResearchProfileEntities
{
    public class ResearchProfile : ResearchProfileList
    {
        public DepartmentInList Department { get; set; }

        public ObservableCollection<MethodList> Methods { get; private set; }

        public ResearchProfile()
        {
            Methods = new ObservableCollection<MethodList>();
            // The handler is attached once, to the only collection Methods can ever hold, because
            // its setter is private.
            Methods.CollectionChanged += OnMethodsCollectionChanged;
        }

        void OnMethodsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(o => Methods);
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName(o => Methods) && Methods.Count == 0)
            {
                return ValidationErrors.NeedToSelectAtLeastOneMethod;
            }

            return base.GetPropertyError(propertyName);
        }
    }
}
