/*
 * Settings object that carries a settable integer Version.
 */
namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IResultInputSettings
    {
        int Version { get; set; }
    }
}
