namespace LISDataAccess.Entities.ResearchGroupEntities
{
	/// <summary>
	/// Research group.
	/// </summary>
	public interface IResearchGroup
	{
	}
}
