/*
 * Outcome of a validation line: None (0, the default), Approved or Rejected.
 */
namespace LISDataAccess.Entities.AnaliticEntities
{
	public enum ValidatedStatus
	{
		None,
		Approved,
		Rejected
	}
}
