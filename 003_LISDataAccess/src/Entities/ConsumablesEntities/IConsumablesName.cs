namespace LISDataAccess.Entities.ConsumablesEntities
{
	/// <summary>
	/// Consumables with a name.
	/// </summary>
	public interface IConsumablesName
	{
	}
}
