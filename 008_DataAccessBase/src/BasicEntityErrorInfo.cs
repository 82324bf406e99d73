/*
 * Implements IDataErrorInfo with per-property error caching. The indexer asks GetPropertyError,
 * which subclasses override, then stores any non-empty message in Errors or removes the entry when
 * the message is empty, notifying Errors each time. Validate names a property through an
 * expression and forces a fresh check. Afterwards the property is marked as validating, so later
 * indexer reads return the stored Errors entry instead of running the rule again. Error and
 * IsError hold a separate entity-level message that is set directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Utilities.Helpers;
using Wintellect.PowerCollections;

namespace DataAccessBase
{
    public class BasicEntityErrorInfo : NotifyPropertyChanged, IBasicEntityErrorInfo, IDataErrorInfo
    {
        /// <summary>
        /// Properties listed here skip re-evaluation in the indexer and return the stored message,
        /// or an empty string if none is stored.
        /// </summary>
        private readonly Set<string> _validatingProperties = new Set<string>();
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        private string _error;

        [XmlIgnore]
        public Dictionary<string, string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// With no override there are no rules, so every property reads as valid.
        /// </summary>
        protected virtual string GetPropertyError(string propertyName)
        {
            return string.Empty;
        }

        public string this[string columnName]
        {
            get { return GetError(columnName); }
        }

        private string GetError(string columnName)
        {
            var result = string.Empty;
            // A null or empty name returns an empty string and leaves Errors unchanged.
            if (!string.IsNullOrEmpty(columnName))
            {
                if (_validatingProperties.Contains(columnName))
                {
                    if (Errors.ContainsKey(columnName))
                    {
                        return Errors[columnName];
                    }
                    return result;
                }

                result = GetPropertyError(columnName);
                if (!string.IsNullOrEmpty(result))
                {
                    AddError(columnName, result);
                }
                else
                {
                    RemoveError(columnName);
                }
            }

            return result;
        }

        public string Validate(Expression<Func<object, object>> propertyName)
        {
            var propertyName2 = ExpressionHelper.GetPropetyName(propertyName);
            try
            {
                // Removing first makes GetError run the rule even if the property was already
                // marked; the finally re-adds the mark even when the rule throws.
                _validatingProperties.Remove(propertyName2);
                return GetError(propertyName2);
            }
            finally
            {
                _validatingProperties.Add(propertyName2);
            }
        }

        public void AddError(string columnName, string err)
        {
            // Indexer assignment overwrites an earlier message for the same column instead of
            // failing on a duplicate key.
            Errors[columnName] = err;
            OnPropertyChanged(o => Errors);
        }

        public void RemoveError(string columnName)
        {
            // Removing a column that has no entry changes nothing but still raises the
            // notification.
            Errors.Remove(columnName);
            OnPropertyChanged(o => Errors);
        }

        [XmlIgnore]
        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged(o => Error);
                    OnPropertyChanged(o => IsError);
                }
            }
        }

        public bool IsError
        {
            get { return !string.IsNullOrEmpty(_error); }
        }
    }
}
