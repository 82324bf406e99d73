namespace LISDataAccess.Entities.MethodCompatibilityEntities
{
	/// <summary>
	/// Method compatibility.
	/// </summary>
	public interface IMethodCompatibility
	{
	}
}
