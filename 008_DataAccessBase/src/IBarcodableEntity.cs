/*
 * Contract for an entity carrying a settable string Barcode value.
 */
namespace DataAccessBase
{
    public interface IBarcodableEntity
    {
        string Barcode { get; set; }
    }
}
