/*
 * Reaction level with explicit values 0 to 3, where Unknown is 0;
 * AntibioticReactionPowerEnumConverter handles its type conversion.
 */
using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Entities.BacteriaEntities.AntibioticEntities
{
	[TypeConverter(typeof(AntibioticReactionPowerEnumConverter))]
	public enum AntibioticReactionPower
	{
		Unknown = 0,
		S = 1, // sensitive
		I = 2, // intermediate
		R = 3 // resistive
	}
}
