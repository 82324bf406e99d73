namespace LISDataAccess.Entities.ResourceEntities
{
	/// <summary>
	/// Resource (stored file).
	/// </summary>
	public interface IResource
	{
	}
}
