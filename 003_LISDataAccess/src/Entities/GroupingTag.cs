/*
 * Marks an entity as ungrouped (None, 0), a group header, or a group member.
 */
namespace LISDataAccess.Entities
{
	public enum GroupingTag
	{
		None = 0,
		GroupHeader,
		GroupMemeber
	}
}
