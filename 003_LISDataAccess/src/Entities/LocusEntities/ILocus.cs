namespace LISDataAccess.Entities.LocusEntities
{
	/// <summary>
	/// Locus.
	/// </summary>
	public interface ILocus
	{
	}
}
