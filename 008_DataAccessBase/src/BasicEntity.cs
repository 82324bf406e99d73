/*
 * Base entity keyed by a generic Id. An entity whose Id equals the default of TId counts as new
 * and compares by reference. Once it has an Id, equality and hash code follow the Id, so two
 * instances loaded separately with the same Id are equal. Setting a different Id notifies both Id
 * and IsNew. The entity also acts as its own data wrapper, with UnifiedData returning itself.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Utilities.DataVirtualization;
using Utilities.Helpers;

namespace DataAccessBase
{
    public class BasicEntity<TId> : BasicEntityErrorInfo, IBasicEntity<TId>, INewItem, IIdEntity<TId>, INotifyPropertyChanged, IDataWrapper
    {
        private TId _id;
        public TId Id
        {
            get { return _id; }
            set
            {
                // Assigning the same Id again raises no notifications.
                if (!Object.Equals(_id, value))
                {
                    _id = value;
                    OnPropertyChanged(o => Id);
                    OnPropertyChanged(o => IsNew);
                }
            }
        }

        public bool IsNew
        {
            // For a long Id, 0 means new; for a Guid Id, Guid.Empty does.
            get { return Object.Equals(Id, default(TId)); }
        }

        public virtual string ConfirmRemoveQuestion
        {
            get { return Resource.DefaultConfirmRemoveQuestion; }
        }

        public sealed override bool Equals(object obj)
        {
            if (IsNew)
                return base.Equals(obj);
            if (obj is BasicEntity<TId>)
                return Object.Equals(Id, ((BasicEntity<TId>)obj).Id);
            // A wrapper is unwrapped and compared again, so an entity equals a wrapper whose data
            // is an entity with the same Id.
            if (obj is IDataWrapper)
                return Equals(((IDataWrapper)obj).UnifiedData);
            return base.Equals(obj);
        }

        /// <summary>
        /// Follows the same split as Equals: reference-based while new, Id-based once an Id is set,
        /// so the value changes when the first Id is assigned.
        /// </summary>
        public sealed override int GetHashCode()
        {
            if (IsNew)
                return base.GetHashCode();
            return Id.GetHashCode();
        }

        public static bool operator ==(BasicEntity<TId> a, BasicEntity<TId> b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(BasicEntity<TId> a, BasicEntity<TId> b)
        {
            return !(a == b);
        }

        [XmlIgnore]
        public bool IsInUse
        {
            get { return IsPropertyChangeListening; }
        }

        [XmlIgnore]
        public bool IsLoading
        {
            get { return false; }
        }

        [XmlIgnore]
        public object UnifiedData
        {
            get { return this; }
            // The assigned value is ignored; the wrapper always yields this entity.
            set { }
        }
    }
}
