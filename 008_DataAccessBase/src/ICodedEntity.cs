/*
 * Contract for an entity that has a settable string Code.
 */
namespace DataAccessBase
{
    public interface ICodedEntity
    {
        string Code { get; set; }
    }
}
