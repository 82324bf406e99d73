namespace LISDataAccess.Entities.CorporationEntities
{
	/// <summary>
	/// Corporation.
	/// </summary>
	public interface ICorporation
	{
	}
}
