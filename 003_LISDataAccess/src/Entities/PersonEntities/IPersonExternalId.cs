/*
 * Gives a person a settable external id string.
 */
namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonExternalId
	{
		string ExternalId { get; set; }
	}
}
