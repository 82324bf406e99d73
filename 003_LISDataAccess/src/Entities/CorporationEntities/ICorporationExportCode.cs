/*
 * Gives an entity a settable export code string, separate from any import code.
 */
namespace LISDataAccess.Entities.CorporationEntities
{
	public interface ICorporationExportCode
	{
        string ExportCode { get; set; }
	}
}
