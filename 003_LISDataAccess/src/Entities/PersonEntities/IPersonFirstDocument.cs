/*
 * Person with a last name plus a settable first Document.
 */
using LISDataAccess.SupportTypes;

namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonFirstDocument : IPersonLastName
	{
		Document FirstDocument { get; set; }
	}
}
