/*
 * Result value for a reference characteristic. It exposes a system name and a capture-time flag,
 * can test, set and reset an intermediate value, and copies in another value.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	public interface IRefCharResultTypeValue : IEntityResultTypeValue
	{
		string SystemName { get; }
		bool IsDependsOnCaptureTime { get; }

		/// <summary>
		/// Допустимые значения результата
		/// </summary>
		bool IsEqualsToIntermediateValue { get; }
		void SetIntermediateValue();
		void ResetIntermediateValue();

		void CopyValue(IResultTypeValue fromValue);
	}
}
