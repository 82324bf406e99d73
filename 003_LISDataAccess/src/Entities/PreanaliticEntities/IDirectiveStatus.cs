/*
 * Directive entity with a settable overall DirectiveStatus.
 */
namespace LISDataAccess.Entities.PreanaliticEntities
{
	public interface IDirectiveStatus : IDirectiveEntity
	{
		DirectiveStatus Status { get; set; }
	}
}
