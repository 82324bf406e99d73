namespace LISDataAccess.Entities.ConsumablesEntities
{
	/// <summary>
	/// History entry of a consumables lot.
	/// </summary>
	public interface IConsumableHistory
	{
	}
}
