namespace LISDataAccess.Entities.ResearchProfileEntities
{
	/// <summary>
	/// Research profile.
	/// </summary>
	public interface IResearchProfile
	{
	}
}
