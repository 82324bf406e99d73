/*
 * Result type data that reports its ResultType and whether it has a default value. The covariant
 * generic form returns that default typed as T.
 */
using System.ComponentModel;
using DataAccessBase;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	public interface IResultTypeData : IBasicEntityErrorInfo, INotifyPropertyChanged
	{
		ResultType Type { get; }
		bool HasDefaultValue { get; }
	}

	/// <summary>
	/// Класс, который содержит данные по результатам
	/// </summary>
	public interface IResultTypeData<out T> : IResultTypeData
	{
		T GetDefaultValue();
	}
}
