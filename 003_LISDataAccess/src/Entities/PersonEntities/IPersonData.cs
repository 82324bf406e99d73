/*
 * Person with a last name, extended by first name and patronymic strings.
 */
namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonData : IPersonLastName
	{
		string FirstName { get; set; }
		string Patronymic { get; set; }
	}
}
