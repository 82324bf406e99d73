namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Control sample.
	/// </summary>
	public interface IControlSample
	{
	}
}
