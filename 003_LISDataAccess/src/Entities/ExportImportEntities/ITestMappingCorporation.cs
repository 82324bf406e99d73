namespace LISDataAccess.Entities.ExportImportEntities
{
	/// <summary>
	/// Test mapping of a corporation.
	/// </summary>
	public interface ITestMappingCorporation
	{
	}
}
