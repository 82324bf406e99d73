/*
 * Describes one rack: its id, name, description, RackType and optional length, height and width,
 * which stay null when not set.
 */
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class RackData
    {
        public long IdRack { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public RackType Type { get; set; }

        public int? Length { get; set; }
        public int? Height { get; set; }
        public int? Width { get; set; }
    }
}
