/*
 * Gives an entity a settable external id string.
 */
namespace LISDataAccess.Entities.PersonEntities
{
	public interface IExternalId
	{
		string ExternalId { get; set; }
	}
}
