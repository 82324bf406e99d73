/*
 * Status snapshot of one directive line by id: its status, a highlight flag, and the worklist test
 * text with its display result and validity flag.
 */
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public class DirectiveLineStatusInfo
    {
        public long Id { get; set; }

        public bool IsHighlighted { get; set; }

        public bool IsWorklistTestDataValid { get; set; }

        public DirectiveLineStatus Status { get; set; }

        public string WorklistTest { get; set; }

        public string WorklistTestDisplayResult { get; set; }
    }
}
