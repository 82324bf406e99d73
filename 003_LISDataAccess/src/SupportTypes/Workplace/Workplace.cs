/*
 * A workplace entity with no members beyond those inherited from NameEntity.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.SupportTypes.Workplace
{
	public class Workplace : NameEntity
	{
	}
}
