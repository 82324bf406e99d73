namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Control material.
	/// </summary>
	public interface IControlMaterial
	{
	}
}
