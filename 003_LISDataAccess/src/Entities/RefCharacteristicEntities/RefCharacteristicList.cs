/*
 * Minimal named reference characteristic that adds no members of its own.
 */
namespace LISDataAccess.Entities.RefCharacteristicEntities {
	using Base;
	public class RefCharacteristicList : NameEntity, IRefCharacteristic {
	}
}
