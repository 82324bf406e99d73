namespace LISDataAccess.Entities.BacteriaEntities
{
	/// <summary>
	/// Bacteria result value.
	/// </summary>
	public interface IBacteriaResultValue
	{
	}
}
