namespace LISDataAccess.Entities.AnaliticEntities
{
	/// <summary>
	/// File of a test result.
	/// </summary>
	public interface ITestResultFile
	{
	}
}
