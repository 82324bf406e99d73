namespace LISDataAccess.Entities.MethodCompatibilityEntities
{
	/// <summary>
	/// Method compatibility with a name.
	/// </summary>
	public interface IMethodCompatibilityName
	{
	}
}
