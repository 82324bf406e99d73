/*
 * Adds to a commentable entity an integer comment count, settable separately from the Comments
 * collection.
 */
namespace LISDataAccess.Entities.CommentEntities
{
	public interface ICommentableEx : ICommentable
	{
		int CommentsCount { get; set; }
	}
}
