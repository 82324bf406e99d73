using DataAccessBase;

namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Quality-control stage.
	/// </summary>
	public interface IQualityControlStage : IBasicEntity<long>
	{
	}
}
