/*
 * Holds a low and a high bound of one result type as an interval, with change events, validity
 * taken from the inherited Errors, and display text. The constructor takes the type from Data and
 * looks up the matching IResultTypeModule. That module later turns each bound into text, and
 * GetDisplayValue joins the two texts through IntervalValueHelper. Setting either bound raises
 * change events for both bounds, IsFilled and DisplayValue. Subclasses supply the comparison and
 * intersection rules and can reuse the protected numeric IsIntersect helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LISDataAccess.Entities.Base;

using Utilities;
using Utilities.Helpers;

using DataAccessBase;


namespace LISDataAccess.Entities.ResultTypeEntities
{
    /// <summary>
    /// TData only needs the non-generic IResultTypeData, because this class reads nothing from it
    /// but Type.
    /// </summary>
    public abstract class IntervalValueBase<TResultValue, TData> 
        :   NameEntity, IResultTypeIntervalValue<TResultValue, TData>
        where TData : IResultTypeData
    {		
        private LISDataAccess.Enums.ResultType _type;
        
        private TResultValue _lowResultValue;
        
        private TResultValue _highResultValue;

        protected abstract string LowLimitDisplayValue { get; }

        protected abstract string HighLimitDisplayValue { get; }

        public abstract bool IsIntersect(IResultTypeIntervalValue otherValue);

        public abstract int CompareTo(IResultTypeIntervalValue otherValue);

        public bool IsDefaultValue
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// True when at least one bound is filled, so a low-only or high-only interval counts as
        /// filled.
        /// </summary>
        public bool IsFilled
        {
            get { return IsLowResultValueFilled || IsHighResultValueFilled; }
        }
        
        /// <summary>
        /// object.Equals with null is true only for a null reference or an empty nullable. For a
        /// non-nullable value type the boxed bound is never null, so the bound always counts as
        /// filled unless a subclass overrides this.
        /// </summary>
        protected virtual bool IsLowResultValueFilled
        {
            get { return !object.Equals(LowResultValue, null); }
        }

        protected virtual bool IsHighResultValueFilled
        {
            get { return !object.Equals(HighResultValue, null); }
        }

        /// <summary>
        /// Compares each bound with its default counterpart, not with a saved snapshot. If no
        /// defaults were assigned, any non-null bound makes this true.
        /// </summary>
        public virtual bool IsNotOriginalValue
        {
            get { return !object.Equals(LowResultValue, LowDefaultResultValue) || !object.Equals(HighResultValue, HighDefaultResultValue); }
        }

        /// <summary>
        /// Valid exactly when Errors is empty; AdditionalInfo then returns null, and otherwise
        /// returns the first error's Value.
        /// </summary>
        public bool IsValid
        {
            get { return Errors.Count == 0; }    
        }

        public string AdditionalInfo
        {
            get { return Errors.Count > 0 ? Errors.First().Value : null; }
        }

        public LISDataAccess.Enums.ResultType Type
        {
            get { return _type; }
            // Resolving Module here keeps it in step with Type. ResultTypeModuleManager uses a
            // dictionary indexer, which throws for a type with no registered module, so
            // construction fails for such data.
            private set 
            { 
                _type = value;
                Module = ResultTypeModuleManager.GetModuleByType(_type);
            }
        }

        /// <summary>
        /// There are three cases: no module gives null, no filled bound gives an asterisk, and
        /// otherwise the helper text is used. For example, bounds the module renders as 5 and 10
        /// give "5 - 10".
        /// </summary>
        public string DisplayValue
        {
            get
            {
                if (Module == null)
                {
                    return null;
                }
                else if (!IsFilled)
                {
                    return "*";
                }
                else
                {
                    return GetDisplayValue();
                }
            }
        }
        
        protected IResultTypeModule Module { get; private set; }
        
        public TData Data { get; private set; }
        
        public TResultValue LowResultValue
        {
            get { return _lowResultValue; }
            // Assigning an equal value does nothing, so repeated assignments raise no events. A
            // real change notifies listeners of both bounds, IsFilled and DisplayValue.
            set
            {
                if (!object.Equals(_lowResultValue, value))
                {
                    _lowResultValue = value;
                    OnPropertyChanged(o => LowResultValue);
                    OnPropertyChanged(o => HighResultValue);
                    OnPropertyChanged(o => IsFilled);
                    OnPropertyChanged(o => DisplayValue);
                }
            }
        }
        
        public TResultValue HighResultValue
        {
            get { return _highResultValue; }
            set
            {
                if (!object.Equals(_highResultValue, value))
                {
                    _highResultValue = value;
                    OnPropertyChanged(o => HighResultValue);
                    OnPropertyChanged(o => LowResultValue);
                    OnPropertyChanged(o => IsFilled);
                    OnPropertyChanged(o => DisplayValue);
                }
            }
        }

        /// <summary>
        /// These defaults are the baselines for IsNotOriginalValue. They are plain auto-properties,
        /// so setting them raises no change event.
        /// </summary>
        public TResultValue LowDefaultResultValue { get; set; }
        
        public TResultValue HighDefaultResultValue { get; set; }
        
        public long? IdEntity { get; private set; }
        
        public IResultTypeIntervalValue Parent { get; set; }
        
        /// <summary>
        /// Created empty in the constructor. The setter is private, so callers add to this same
        /// list rather than replacing it.
        /// </summary>
        public List<IResultTypeIntervalValue> Childs { get; private set; }

        /// <summary>
        /// Dereferences Module with no null check; DisplayValue guards against a null module before
        /// it reaches GetDisplayValue.
        /// </summary>
        protected virtual string LowResultDisplayValue
        {
            get { return Module.ConvertToDisplayValue(LowResultValue); }
        }
        
        protected virtual string HighResultDisplayValue
        {
            get { return Module.ConvertToDisplayValue(HighResultValue); }
        }
                
        /// <summary>
        /// Data must be non-null because its Type is read at once. Setting Type here resolves
        /// Module before anything asks for DisplayValue.
        /// </summary>
        protected IntervalValueBase(TData data, long? idEntity)
        {
            Data = data;
            
            IdEntity = idEntity;

            Type = Data.Type;
            Childs = new List<IResultTypeIntervalValue>();
        }

        public void SaveOriginalValue()
        {
            throw new System.NotSupportedException();
        }

        public void RestoreOriginalValue()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Copies only from an instance of the same closed generic class and silently ignores
        /// anything else. Low is set before High, so up to two rounds of change events fire.
        /// </summary>
        public virtual void CopyValue(IResultTypeIntervalValue fromValue)
        {
            if (fromValue is IntervalValueBase<TResultValue, TData>)
            {
                LowResultValue = ((IntervalValueBase<TResultValue, TData>)fromValue).LowResultValue;
                HighResultValue = ((IntervalValueBase<TResultValue, TData>)fromValue).HighResultValue;
            }
        }

        /// <summary>
        /// Treats each interval as low-inclusive and high-exclusive, and note that the two lows
        /// come before the two highs in the arguments. The four checks are: this low inside the
        /// other, this high inside the other, this inside the other, and the other inside this.
        /// Example: 0..10 against 10..20 fails every check (0 &gt;= 10, 10 &gt; 10 and 20 &lt;= 10
        /// are all false), so touching intervals do not intersect. 0..10 against 5..20 passes the
        /// second check because 10 &gt; 5 and 10 &lt;= 20.
        /// </summary>
        protected bool IsIntersect(double lowValue, double otherLowValue, double highValue, double otherHighValue)
        {
            if (lowValue >= otherLowValue && lowValue < otherHighValue)
            {
                return true;
            }
            if (highValue > otherLowValue && highValue <= otherHighValue)
            {
                return true;
            }
            if (lowValue >= otherLowValue && highValue <= otherHighValue)
            {
                return true;
            }
            if (otherLowValue >= lowValue && otherHighValue <= highValue)
            {
                return true;
            }

            return false;
        }

        public string TrySetValueFromURV(LISDataAccess.Entities.ResultInputEntities.UnifiedResultValue value)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Returns false for null or any other class and true at once for the same reference.
        /// Otherwise it compares Type and both bounds with object.Equals.
        /// </summary>
        public bool IsValueEqual(IResultTypeValue value)
        {
            if (!(value is IntervalValueBase<TResultValue, TData>))
            {
                return false;
            }

            if (this == value)
            {
                return true;
            }

            var intervalValue = value as IntervalValueBase<TResultValue, TData>;

            return Type == intervalValue.Type && object.Equals(LowResultValue, intervalValue.LowResultValue) && object.Equals(HighResultValue, intervalValue.HighResultValue);
        } 
        
        /// <summary>
        /// A change of Errors also raises IsValid, IsFilled and AdditionalInfo. Those nested calls
        /// re-enter this override but do not match Errors, so the recursion stops after one level.
        /// </summary>
        protected override void OnPropertyChanged(Expression<System.Func<object,object>> property)
        {
            base.OnPropertyChanged(property);

            if (property.GetPropetyName() == ((Expression<System.Func<object, object>>)(o => Errors)).GetPropetyName())
            {
                OnPropertyChanged(o => IsValid);
                OnPropertyChanged(o => IsFilled);
                OnPropertyChanged(o => AdditionalInfo);
            }
        }

        /// <summary>
        /// The module supplies each bound's text, and the helper picks the format from which of the
        /// two texts is empty.
        /// </summary>
        protected string GetDisplayValue()
        {
            var lowValue = LowResultDisplayValue;
            var highValue = HighResultDisplayValue;

            return IntervalValueHelper.GetDisplayValue(lowValue, highValue);
        }
    }
}
