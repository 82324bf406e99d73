/*
 * Base person contract: a settable last name string, extended by the birthday, data, document and
 * sex interfaces.
 */
namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonLastName
	{
	    string LastName { get; set; }
	}
}
