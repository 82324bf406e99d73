namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Pack of quality-control items.
	/// </summary>
	public interface IQualityControlItemsPack
	{
	}
}
