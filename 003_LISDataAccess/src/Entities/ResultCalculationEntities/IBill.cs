namespace LISDataAccess.Entities.ResultCalculationEntities
{
	/// <summary>
	/// Bill.
	/// </summary>
	public interface IBill
	{
	}
}
