namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Type of control material.
	/// </summary>
	public interface IControlMaterialType
	{
	}
}
