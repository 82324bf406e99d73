namespace LISDataAccess.Entities.RequirementEntities
{
	/// <summary>
	/// Requirement.
	/// </summary>
	public interface IRequirement
	{
	}
}
