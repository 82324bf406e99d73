namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Parameters of an analyte.
	/// </summary>
	public interface IAnalytParams
	{
	}
}
