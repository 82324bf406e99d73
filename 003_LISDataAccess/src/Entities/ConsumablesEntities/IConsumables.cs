namespace LISDataAccess.Entities.ConsumablesEntities
{
	/// <summary>
	/// Consumables.
	/// </summary>
	public interface IConsumables
	{
	}
}
