/*
 * Named entity whose Name raises change notification and whose ToString returns the name. It
 * defines the validation rule for Name only. A null, empty or whitespace-only name yields the
 * NameCannotBeNull resource message, which the base error handling then stores in Errors.
 */
using System;
using System.Linq.Expressions;
using Utilities.Helpers;

namespace DataAccessBase
{
    public class NameEntity<TId> : BasicEntity<TId>, INameEntity
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(o => Name);
            }
        }

        public override string ToString()
        {
            return Name;
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName ==
                ExpressionHelper.GetPropetyName((Expression<Func<object, object>>)(o => Name)))
            {
                // Trimming makes a name of spaces only, such as "  ", fail the same way as an
                // empty one.
                if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(Name.Trim()))
                {
                    return Resource.NameCannotBeNull;
                }
            }

            return string.Empty;
        }
    }
}
