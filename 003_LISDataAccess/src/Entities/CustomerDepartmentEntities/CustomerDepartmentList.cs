/*
 * Customer department list item with a code that raises change notification on every set, even
 * when the value is unchanged.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CustomerDepartmentEntities
{
    public class CustomerDepartmentList : NameEntity
    {
        private string _code;
        public string Code
        {
            get => _code;
            set
            {
                _code = value;
                OnPropertyChanged(o => Code);
            }
        }
    }
}
