/*
 * Eleven line states, from NoMethod (0) to InternalReady (10). Values follow declaration order, so
 * reordering the members changes their numbers.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Entities.PreanaliticEntities
{
	[TypeConverter(typeof(DirectiveLineStatusEnumConverter))]
	public enum DirectiveLineStatus
	{
		NoMethod,
		New,
		InWork,
		Ready,
		Approved,
		Rejected,
		Removed,
		Declined,
		Resampling,
		Internal,
		InternalReady
	}
}
