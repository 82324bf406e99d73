/*
 * Reference characteristic with a settable flag for dependence on capture time.
 */
namespace LISDataAccess.Entities.RefCharacteristicEntities
{
	public interface IRefCharacteristicDependsOnFlag : IRefCharacteristic
	{
		bool IsDependsOnCaptureTime { get; set; }
	}
}
