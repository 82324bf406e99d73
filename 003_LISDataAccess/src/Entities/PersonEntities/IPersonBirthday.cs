/*
 * Person with a last name plus an optional birthday; null means no date is set.
 */
using System;

namespace LISDataAccess.Entities.PersonEntities
{
	public interface IPersonBirthday: IPersonLastName
	{
		Nullable<DateTime> Birthday { get; set; }
	}
}
