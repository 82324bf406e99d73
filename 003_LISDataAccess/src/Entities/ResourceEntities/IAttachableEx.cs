/*
 * Adds to an attachable entity an integer file count, settable separately from the collection.
 */
namespace LISDataAccess.Entities.ResourceEntities
{
	public interface IAttachableEx : IAttachable
	{
		int FilesCount { get; set; }
	}
}
