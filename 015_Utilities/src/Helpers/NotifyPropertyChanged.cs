using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Utilities.Helpers
{
    /// <summary>
    /// Base of the objects that notify of their property changes; the property is named by a lambda
    /// such as o => Name.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True while something listens for property changes.
        /// </summary>
        protected bool IsPropertyChangeListening
        {
            get { return PropertyChanged != null; }
        }

        protected virtual void OnPropertyChanged(Expression<Func<object, object>> property)
        {
            OnPropertyChanged(ExpressionHelper.GetPropetyName(property));
        }

        protected void OnPropertyChanged(Expression<Func<object>> property)
        {
            OnPropertyChanged(ExpressionHelper.GetMemberName(property.Body));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the change of a property named through the type T, for callers outside the object.
        /// </summary>
        public void SendPropertyChanged<T>(Expression<Func<T, object>> property)
        {
            OnPropertyChanged(ExpressionHelper.GetPropetyName(property));
        }
    }
}
