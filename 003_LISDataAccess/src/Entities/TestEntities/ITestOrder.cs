/*
 * Gives a test a settable integer position in its ordering.
 */
namespace LISDataAccess.Entities.TestEntities
{
	public interface ITestOrder
	{
		int Order { get; set; }
	}
}
