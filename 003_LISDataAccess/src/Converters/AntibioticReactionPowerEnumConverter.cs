/*
 * Passes the AntibioticReactionPower enum type to LocalizedEnumConverter, which pairs it with this
 * library's resource manager.
 */
using LISDataAccess.Entities.BacteriaEntities.AntibioticEntities;

namespace LISDataAccess.Converters
{
    public class AntibioticReactionPowerEnumConverter : LocalizedEnumConverter
    {
        public AntibioticReactionPowerEnumConverter() : base(typeof(AntibioticReactionPower))
        {
        }
    }
}
