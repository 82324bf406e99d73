namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Pack of quality-control items as shown in lists.
	/// </summary>
	public interface IQualityControlItemsPackList
	{
	}
}
