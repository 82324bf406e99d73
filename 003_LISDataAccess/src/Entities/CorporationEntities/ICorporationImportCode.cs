/*
 * Gives an entity a settable import code string, separate from any export code.
 */
namespace LISDataAccess.Entities.CorporationEntities
{
	public interface ICorporationImportCode
	{
        string ImportCode { get; set; }
    }
}
