namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Quality-control item.
	/// </summary>
	public interface IQualityControlItem
	{
	}
}
