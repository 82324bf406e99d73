/*
 * Consumable lot extended with a settable decimal total of the amount written off.
 */
namespace LISDataAccess.Entities.ConsumablesEntities
{
	public interface IConsumableLotWriteOfAmount : IConsumableLot
	{
		decimal WriteOffTotalAmount { get; set; }
	}
}
