/*
 * Person with a last name plus a settable Sex value.
 */
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonSex : IPersonLastName
	{
		Sex Sex { get; set; }
	}
}
