using DataAccessBase;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	/// <summary>
	/// Интерфейс объекта, который описывает работу с источником результата
	/// </summary>
	public interface IResultTypeEntity : IBasicEntity, INameEntity, IDescriptionEntity, IBasicEntityErrorInfo
	{
		/// <summary>
		/// Result type as a nullable int; OldType holds a previous one.
		/// </summary>
		int? Type { get; set; }
		int? OldType { get; set; }
		IResultTypeData ResultTypeData { get; set; }
	}
}
