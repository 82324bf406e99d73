/*
 * Holds one typed result value with change tracking, validation, flags, an optional default and a
 * saved original. The constructor fixes Type from Data, which resolves the IResultTypeModule used
 * for DisplayValue and for parsing a UnifiedResultValue. It then assigns the value and clears
 * IsChanged. Each real change of ResultValue marks IsChanged, runs validation and raises change
 * events. SaveOriginalValue and RestoreOriginalValue snapshot and restore both the value and
 * Flags.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using DataAccessBase;

using LISDataAccess.Enums;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResultInputEntities;

using Utilities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    public abstract class ResultTypeValueBase<TResultValue, TData> : NameEntity, IResultTypeValueWithFlags<TResultValue, TData> 
        where TData : IResultTypeData<TResultValue>
    {
        private bool _isChanged;
        
        private TResultValue _resultValue;

        private ResultType _type;

        private TestEditableState _editable;
        
        /// <summary>
        /// When Data has no default, DefaultResultValue stays default(TResultValue), so a null
        /// value counts as the default.
        /// </summary>
        public bool IsDefaultValue
        {
            get { return object.Equals(ResultValue, DefaultResultValue); }
        }

        public virtual bool IsFilled
        {
            get { return !object.Equals(ResultValue, null); }
        }

        /// <summary>
        /// OriginalResultValue stays at its default until SaveOriginalValue runs, so before that
        /// any filled value reads as not original.
        /// </summary>
        public virtual bool IsNotOriginalValue
        {
            get { return !object.Equals(ResultValue, OriginalResultValue); }
        }

        public bool IsValid
        {
            get { return Errors.Count == 0; }    
        }

        public string AdditionalInfo
        {
            get { return Errors.Count > 0 ? Errors.First().Value : null; }
        }

        /// <summary>
        /// Every real change of ResultValue sets this, including one made by RestoreOriginalValue.
        /// The constructor clears it, and writing it raises no event.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                _isChanged = value;
            }
        }

        public TResultValue ResultValue
        {
            get { return _resultValue; }
            // Assigning an equal value, including null over null, leaves IsChanged, validation and
            // events untouched.
            set
            {
                if (!object.Equals(_resultValue, value))
                {
                    _isChanged = true;
                    _resultValue = value;

                    base.Validate(o => ResultValue);

                    OnPropertyChanged(o => ResultValue);
                    OnPropertyChanged(o => IsFilled);
                    OnPropertyChanged(o => DisplayValue);
                }
            }
        }

        public ResearchTestFlags RtFlags { get; set; }

        public ResultType Type
        {
            get { return _type; }
            private set 
            { 
                _type = value;
                Module = ResultTypeModuleManager.GetModuleByType(_type);
            }
        }

        public virtual string DisplayValue
        {
            get { return Module != null ? Module.ConvertToDisplayValue(ResultValue) : null;  }
        }

        public TResultValue OriginalResultValue { get; protected set; }
        
        public TResultValue DefaultResultValue { get; private set; }

        public TData Data { get; private set; }
        
        public long IdEntity { get; set; }
        
        public TestResultFlags Flags { get; set; }
        
        protected TestResultFlags DefaultFlags { get; set; }

        public IResultTypeData ResultTypeData
        {
            get { return Data; }
        }

        public TestEditableState Editable
        {
            get { return _editable; }
            set
            {
                if (_editable != value)
                {
                    _editable = value;
                    OnPropertyChanged(o => Editable);    
                }                
            }
        }

        public IResultTypeIntervalValue MethodTestLimit { get; set; }
        
        protected IResultTypeModule Module { get; private set; }
        
        /// <summary>
        /// A straight cast of MethodTestLimit: null stays null, but an object of another interval
        /// type makes this getter throw InvalidCastException.
        /// </summary>
        public IResultTypeIntervalValue<TResultValue, TData> MethodTestLimitValue
        {
            get { return (IResultTypeIntervalValue<TResultValue, TData>)MethodTestLimit; }
        }
                
        /// <summary>
        /// Type is set before ResultValue so that the module exists when the value setter raises
        /// DisplayValue. The setter marks IsChanged, so it is cleared afterwards. If value equals
        /// default(TResultValue), the setter does nothing and no validation runs.
        /// </summary>
        protected ResultTypeValueBase(long id, long idEntity, string name, TResultValue value, TData data)
        {
            Id = id;

            IdEntity = idEntity;

            Name = name;

            Data = data;
            Type = Data.Type;

            ResultValue = value;
            
            _isChanged = false;

            if (data.HasDefaultValue)
            {
                DefaultResultValue = data.GetDefaultValue();
            }
        }

        /// <summary>
        /// A change of Errors also raises IsValid and AdditionalInfo. The nested calls do not match
        /// Errors, so they stop after one level.
        /// </summary>
        protected override void OnPropertyChanged(Expression<System.Func<object, object>> property)
        {
            base.OnPropertyChanged(property);

            if (property.GetPropetyName() == ((Expression<System.Func<object, object>>)(o => Errors)).GetPropetyName())
            {
                OnPropertyChanged(o => IsValid);
                OnPropertyChanged(o => AdditionalInfo);
            }
        }

        public virtual void SaveOriginalValue()
        {
            DefaultFlags = Flags;
            OriginalResultValue = ResultValue;
        }

        /// <summary>
        /// Goes through the ResultValue setter, so a restore that changes the value sets IsChanged
        /// and raises events. Flags is restored with no event.
        /// </summary>
        public virtual void RestoreOriginalValue()
        {
            ResultValue = OriginalResultValue;
            Flags = DefaultFlags;
        }

        /// <summary>
        /// Only Type is compared before the cast, so fromValue must be this same generic class. A
        /// null fromValue throws when its Type is read.
        /// </summary>
        public void CopyValue(IResultTypeValue fromValue)
        {
            if (Type == fromValue.Type)
            {
                ResultValue = ((ResultTypeValueBase<TResultValue, TData>)fromValue).ResultValue;
            }
        }
        
        public string TrySetValueFromURV(UnifiedResultValue value)
        {
            return Module.TryParseFromURV(value, this);
        }

        public bool IsValueEqual(IResultTypeValue value)
        {
            if (!(value is ResultTypeValueBase<TResultValue, TData>))
            {
                return false;
            }

            var typedValue = value as ResultTypeValueBase<TResultValue, TData>;

            return Type == typedValue.Type && object.Equals(ResultValue, typedValue.ResultValue);
        }

        public virtual bool MergeIfCan(ITestResultTypeValue otherResult)
        {
            return false;
        }
    }
}
