/*
 * Named reference characteristic that carries an integer Order.
 */
namespace LISDataAccess.Entities.RefCharacteristicEntities {
	using Base;

	public class MethodRefChar : NameEntity, IRefCharacteristic {
		public int Order { get; set; }
	}
}
