namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Order line of a control sample.
	/// </summary>
	public interface IControlDirectiveLine
	{
	}
}
