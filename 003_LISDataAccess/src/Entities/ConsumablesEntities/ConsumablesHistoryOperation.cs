/*
 * History operation kinds with fixed numeric values: Entry is 0 and WriteOff is 1.
 */
namespace LISDataAccess.Entities.ConsumablesEntities
{
	public enum ConsumablesHistoryOperation
	{
		Entry = 0,
		WriteOff = 1
	}
}
