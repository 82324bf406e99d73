/*
 * Passes the DirectiveLineStatus enum type to LocalizedEnumConverter, which supplies this
 * library's resource manager.
 */
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Converters
{
    public class DirectiveLineStatusEnumConverter : LocalizedEnumConverter
    {
        public DirectiveLineStatusEnumConverter() : base(typeof(DirectiveLineStatus))
        {
        }
    }
}
