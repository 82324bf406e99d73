using DataAccessBase;

namespace LISDataAccess.Entities.CommentEntities.BiomaterialSterilization
{
	/// <summary>
	/// Comment template of a biomaterial type.
	/// </summary>
	public interface IBiomaterialTypeCommentTemplate : IBasicEntity<long>
	{
	}
}
