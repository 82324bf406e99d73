/*
 * Edit control that is initialized from one result type entity.
 */
namespace LISDataAccess.Entities.ResultTypeEntities
{
	public interface IResultTypeEditControl
	{
		void Initialize(IResultTypeEntity resultTypeEntity);
	}
}
