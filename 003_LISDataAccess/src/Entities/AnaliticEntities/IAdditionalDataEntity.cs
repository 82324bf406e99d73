/*
 * Exposes an additional-data string together with an array of search values.
 */
namespace LISDataAccess.Entities.AnaliticEntities
{
	public interface IAdditionalDataEntity
	{
		string AdditionalData { get; }

		string[] AdditionalDataSearchValues { get; }
	}
}
