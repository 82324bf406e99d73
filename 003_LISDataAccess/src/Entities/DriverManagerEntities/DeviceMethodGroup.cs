/*
 * Named entity holding a list of methods; replacing that list raises a property change
 * notification.
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using System.Collections.ObjectModel;
    using LISDataAccess.Entities.Base;
    using LISDataAccess.Entities.MethodEntities;

    /// <summary>
    /// Item for methods with devices group
    /// </summary>
    public class DeviceMethodGroup : NameEntity, IMethodDeviceGroup
    {
        private ObservableCollection<MethodList> methods;
       
        public ObservableCollection<MethodList> Methods
        {
            get => methods;
            set
            {
                methods = value;
                // Fires only when the whole collection is replaced, not when items inside it
                // change.
                OnPropertyChanged(o=>Methods);
            }
        }
    }
}
