/*
 * Typed result value that also carries settable TestResultFlags.
 */
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	public interface IResultTypeValueWithFlags<TValue, out TData> : IResultTypeValue<TValue, TData> 
		where TData : IResultTypeData
	{
		TestResultFlags Flags { get; set; }
	}
}
