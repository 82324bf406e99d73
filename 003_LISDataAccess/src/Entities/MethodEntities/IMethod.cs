namespace LISDataAccess.Entities.MethodEntities
{
	/// <summary>
	/// Method.
	/// </summary>
	public interface IMethod
	{
	}
}
