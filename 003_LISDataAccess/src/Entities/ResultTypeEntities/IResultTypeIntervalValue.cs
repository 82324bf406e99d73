/*
 * Interval value that can nest: each one has an optional entity id, a settable Parent and a Childs
 * list. It supports copying, intersection tests and ordering against other intervals. The generic
 * form adds low and high bounds, their defaults, and covariant typed data.
 */
using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    /// <summary>
    /// Результат/интервал со всеми его необходимыми данными
    /// </summary>
	public interface IResultTypeIntervalValue : IResultTypeValue
	{
		long? IdEntity { get;}
		IResultTypeIntervalValue Parent { get; set; }
		List<IResultTypeIntervalValue> Childs { get; }
		void CopyValue(IResultTypeIntervalValue fromValue);
	    bool IsIntersect(IResultTypeIntervalValue otherValue);
        int CompareTo(IResultTypeIntervalValue otherValue);
    }

	/// <summary>
	/// Класс результата по дефолту
	/// </summary>
	public interface IResultTypeIntervalValue<TValue, out TData> : IResultTypeIntervalValue
		where TData : IResultTypeData
	{
		TValue LowResultValue { get; set; }
		TValue HighResultValue { get; set; }

		TValue LowDefaultResultValue { get; }
		TValue HighDefaultResultValue { get; }
		TData Data { get; }
    }
}
