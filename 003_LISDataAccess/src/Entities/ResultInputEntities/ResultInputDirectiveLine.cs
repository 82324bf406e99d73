/*
 * Directive line as loaded for result input. It holds its status, the input modules with their
 * tests, sample and directive ids, optional sub-method and sub-research ids, and child lines. Both
 * lists are created empty in the constructor and cannot be replaced.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public class ResultInputDirectiveLine : DirectiveLineBase
    {
        public DirectiveLineStatus Status { get; set; }

        public List<ResultInputModule> Modules { get; private set; }

        public long IdSample { get; set; }

        public long IdDirective { get; set; }

        public List<ResultInputDirectiveLine> SubInputModuleDirectiveLines { get; private set; }

        public long? IdSubMethod { get; set; }

        public long? IdSubResearch { get; set; }

        public long? IdAliqoutParent { get; set; }

        /// <summary>
        /// True when IdAliqoutParent is null, so a line with any parent id set reports false.
        /// </summary>
        public bool IsAliqoutParent
        {
            get { return !IdAliqoutParent.HasValue; }
        }

        public string SampleBarcode { get; set; }

        public int DirectivelineCommentsCount { get; set; }

        public ResultInputDirectiveLine()
        {
            Modules = new List<ResultInputModule>();
            SubInputModuleDirectiveLines = new List<ResultInputDirectiveLine>();
        }
    }
}
