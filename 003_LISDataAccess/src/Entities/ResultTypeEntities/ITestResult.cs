using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;

namespace LISDataAccess.Entities.ResultTypeEntities
{
	/// <summary>
	/// Test result with comments and attached files.
	/// </summary>
	public interface ITestResult : ICommentableEx, IAttachableEx
	{
	}
}
