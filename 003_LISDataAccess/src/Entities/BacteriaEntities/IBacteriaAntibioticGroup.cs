namespace LISDataAccess.Entities.BacteriaEntities
{
	/// <summary>
	/// Antibiotic group of a bacterium.
	/// </summary>
	public interface IBacteriaAntibioticGroup
	{
	}
}
