namespace LISDataAccess.Entities.BacteriaEntities.AntibioticEntities
{
	/// <summary>
	/// Antibiotic.
	/// </summary>
	public interface IAntibiotic
	{
	}
}
