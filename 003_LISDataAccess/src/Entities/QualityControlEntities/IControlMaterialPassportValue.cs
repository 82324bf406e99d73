namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Passport value of a control material.
	/// </summary>
	public interface IControlMaterialPassportValue
	{
	}
}
