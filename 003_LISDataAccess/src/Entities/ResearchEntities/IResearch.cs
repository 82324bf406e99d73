namespace LISDataAccess.Entities.ResearchEntities
{
	/// <summary>
	/// Research.
	/// </summary>
	public interface IResearch
	{
	}
}
