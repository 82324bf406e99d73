namespace LISDataAccess.Entities.UserEntities
{
	/// <summary>
	/// User with a description.
	/// </summary>
	public interface IUserDescription
	{
	}
}
