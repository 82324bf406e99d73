using System.ComponentModel;
using LISDataAccess.Converters;

namespace LISDataAccess.Enums
{
    /// <summary>
    /// Quality control stage state; the comments give the display colour of each.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OperativeControlStageStatus
    {
        None, // невизначений
        AllValuesInX2S, // усі значення в X2S (зелений)
        SomeValuesNotInX3S, // деякі значення поза X3S (червоний)
        TwoLastValuesNotInX2S, // два останніх значення поза X2S (жовтий)
        /// <summary>
        /// Yellow rules count the last results, for example the two latest outside two deviations.
        /// </summary>
        FourLastValuesNotInXS, // чотири останні значення поза Xs (жовтий)
        TenLastValuesAboveOrBelowX, // десять останніх значень вище чи нижче Х (жовтий)
        Other // інші обгрунтування незадовільного результату (червоний)
    }
}
