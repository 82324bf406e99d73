namespace LISDataAccess.Entities.CommentEntities
{
	/// <summary>
	/// Sample comments.
	/// </summary>
	public interface ISampleComments : ICommentable
	{
	}
}
