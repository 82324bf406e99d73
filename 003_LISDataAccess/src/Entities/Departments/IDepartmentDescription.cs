namespace LISDataAccess.Entities.Departments
{
	/// <summary>
	/// Department with a description.
	/// </summary>
	public interface IDepartmentDescription
	{
	}
}
