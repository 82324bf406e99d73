using LISDataAccess.Entities.CommentEntities;

namespace LISDataAccess.Entities.AnaliticEntities
{
	/// <summary>
	/// Інтерфейс для результатів перевірок
	/// </summary>
	public interface IValidationResultLine : ICommentableEx
	{
		/// <summary>
		/// True when the line differs from its loaded state.
		/// </summary>
		bool Changed { get; }

		ValidatedStatus Status { get; set; }
	}
}
