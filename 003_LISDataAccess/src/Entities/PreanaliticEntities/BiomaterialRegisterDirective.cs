/*
 * Marks a directive that uses the external-directive shape but is flagged as not external.
 */
namespace LISDataAccess.Entities.PreanaliticEntities
{
    public class BiomaterialRegisterDirective : ExternalDirective
    {
        public BiomaterialRegisterDirective()
        {
            IsExternal = false;
        }
    }
}
