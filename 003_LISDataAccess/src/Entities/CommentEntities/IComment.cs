namespace LISDataAccess.Entities.CommentEntities
{
	/// <summary>
	/// Comment.
	/// </summary>
	public interface IComment
	{
	}
}
