namespace LISDataAccess.Entities.CommentEntities
{
	/// <summary>
	/// Order line that carries comments.
	/// </summary>
	public interface ICommentableDirectiveLine : ICommentable
	{
	}
}
