namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Control material as shown in lists.
	/// </summary>
	public interface IControlMaterialList
	{
	}
}
