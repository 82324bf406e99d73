/*
 * Plain data carriers for the reaction-block screens. DeviceData holds a device's id and name.
 * DeviceRackData holds how many racks a device may fill, its allowed rack codes and a manual-entry
 * flag. MethodData holds per-method sample and cito counts with an optional profile.
 */
namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class DeviceData
    {
        public long IdDevice { get; set; }

        public string Name { get; set; }
    }

    public class DeviceRackData
    {
        public long IdDevice { get; set; }

        public int MaxRacksToFill { get; set; }

        /// <summary>
        /// Nothing in this class initializes the array, so a reader must allow for null.
        /// </summary>
        public string[] AvailableRackCodes { get; set; }

        /// <summary>
        /// Ручной ввод образцов в ПАК
        /// </summary>
        public bool ManualSendingSampleToDevice { get; set; }
    }

    public class MethodData
    {
        public long IdMethod { get; set; }

        public string MethodName { get; set; }

        public int SamplesCount { get; set; }

        public int CitoCount { get; set; }

        /// <summary>
        /// Nullable, so a method row may carry no profile. ProfileName is a separate property and
        /// is not tied to this value.
        /// </summary>
        public long? IdProfile { get; set; }
        public string ProfileName { get; set; }
    }
}
