/*
 * Filter settings for method selection: workplace id lists by group, research and method, a
 * not-in-rack flag, and an optional rack being edited.
 */
namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class MethodFilters
    {
        public long[] WorkplaceFilterByGroup { get; set; }

        public long[] WorkplaceFilterByResearch { get; set; }

        public long[] WorkplaceFilterByMethod { get; set; }

        public bool OnlyNotInRackSamples { get; set; }

        public long? RackInWorkIdToEdit { get; set; }
    }
}
