/*
 * Lightweight corporation with id and name that displays as its name.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CorporationEntities
{
    public class CorporationList : NameEntity, ICorporation
    {
        public override string ToString()
        {
            return Name;
        }
    }
}
