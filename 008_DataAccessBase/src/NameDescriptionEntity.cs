using System;
using System.Linq.Expressions;

namespace DataAccessBase
{
    /// <summary>
    /// Record with a required name and a free-text description.
    /// </summary>
    public class NameDescriptionEntity<TId> : NameEntity<TId>, IDescriptionEntity
    {
        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged(o => Description);
            }
        }
    }
}
