using System;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Enums;
using LISDataAccess.Entities.ResultInputEntities;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    /// <summary>
    /// Base of every result value; it holds a current and an original value.
    /// </summary>
    public interface IResultTypeValue : IBasicEntity, INameEntity, IBasicEntityErrorInfo
    {
		string AdditionalInfo { get; }
		string DisplayValue { get;}

        /// <summary>
        /// Тип результата
        /// </summary>
        ResultType Type { get; }
        
		/// <summary>
		/// True when the current value differs from the saved original.
		/// </summary>
		bool IsNotOriginalValue  { get; }

		bool IsDefaultValue { get; }

	    /// <summary>
	    /// Whether any value has been entered.
	    /// </summary>
	    bool IsFilled { get; }

        bool IsValid { get; }

	    /// <summary>
	    /// Sets the value from the unified form; returns the text left unparsed.
	    /// </summary>
	    string TrySetValueFromURV(UnifiedResultValue value);

        /// <summary>
        /// Compares values only, not identity.
        /// </summary>
        bool IsValueEqual(IResultTypeValue value);

        /// <summary>
        /// Сохранить значение
        /// </summary>
        void SaveOriginalValue();
        
        /// <summary>
        /// Восстановить значение
        /// </summary>
        void RestoreOriginalValue();
    }

    /// <summary>
    /// Класс значения
    /// </summary>
    public interface IResultTypeValue<TValue, out TData> : IResultTypeValue
        where TData : IResultTypeData
    {
        /// <summary>
        /// Результат в текущем значении
        /// </summary>
		TValue ResultValue { get; set; }

        /// <summary>
        /// Результат в оригинальном значении
        /// </summary>
        TValue OriginalResultValue { get; }

        /// <summary>
		/// Результат в значении по дефолту
        /// </summary>
        TValue DefaultResultValue { get; }

        /// <summary>
        /// Параметры источника результата
        /// </summary>
        TData Data { get; }
    }
}
