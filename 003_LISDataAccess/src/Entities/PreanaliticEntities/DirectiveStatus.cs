/*
 * Directive progress: New (0, the default), InWork or Complete.
 */
namespace LISDataAccess.Entities.PreanaliticEntities
{
    public enum DirectiveStatus
    {
        New,
        InWork,
        Complete
    }
}
